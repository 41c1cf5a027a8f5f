using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.MSDChem
{
  /// <summary>
  /// Lays out gadgets on a grid of equal cells that starts at Origin, with Space as the cell size.
  /// </summary>
  public class MonitorGrid
  {
    public Point Origin;
    public Point Current;
    public Size Space;
    public Size Size;
    public bool Align;

    public MonitorGrid (Point pointOrigin, Size sizeSpace, bool bAlign)
    {
      Origin = pointOrigin;
      Current = Origin;
      Space = sizeSpace;
      Size = new Size(0, 0);
      Align = bAlign;
    }

    /**	
     * Find a location to place a new gadget.
     * 
     * This method starts at the upper left corner of the
     * parent form's client area, and searches for an existing gadget
     * in the upper left corner. If there is already a gadget
     * there, the search moves right. If the it gets to the 
     * edge without finding an empty slot, it moves down and
     * repeats the process.
     * 
     * Through the use of the Grid and the measurement of
     * found gadgets, the gadgets are placed in a left-to-right
     * and top-to-bottom manner.
     * 
     * If it runs out of space, or the gadgets differ in size,
     * it places the gadget in the lower right corner.
     */

    public void FindInitialPositionOfNewGadget (Form formParent, out Int32 x, out Int32 y)
    {
      Int32 iControlWidth = 0;
      Int32 iControlHeight = 0;

      Rectangle rcScreen = formParent.ClientRectangle;	// The screen to measure within.

      Point pointOrigin = Origin;	// The top-left corner of the usable space.
      Size sizeSpace = Space;		// The "cell" size of the grid.

      // Despite their names, lX holds the height that is available and lY holds the width.
      Int32 lX = rcScreen.Height - Origin.Y;	// How far from the origin to the bottom?
      Int32 lY = rcScreen.Width - Origin.X;	// And how far to the right?

      // Now, how many rows do I have in the grid, and how many columns?

      Int32 iRows;
      // A cell size of zero gives zero rows or columns, so nothing fits in the grid and
      // the gadget goes to the lower right.
      if (sizeSpace.Height != 0) iRows = (Int32)(Math.Ceiling((double)lX / (double)sizeSpace.Height));
      else iRows = 0;
      Int32 iColumns;
      if (sizeSpace.Width != 0) iColumns = (Int32)(Math.Ceiling((double)lY / (double)sizeSpace.Width));
      else iColumns = 0;

      Boolean[,] boolsFreeSpace = new Boolean[iRows, iColumns];

      foreach (Control c in formParent.Controls)
      {
        Boolean bIsMonitorGadget = false;
        // Only controls whose class carries MonitorGridParticipant count as occupying a cell.
        foreach (Attribute attr in c.GetType().GetCustomAttributes(false))
        {
          MonitorGridParticipant pControl = attr as MonitorGridParticipant;
          if (pControl != null) bIsMonitorGadget = true;
        }
        if (!bIsMonitorGadget) continue;
        Point point = c.Location;	// Do this here, so that the copy of the parts in the GUI
                    // are the same as the values below. Don't get the location again,
                    // because it might change by the time we do the rest of the processing.

        // If we haven't initialized the gadget height/width, set it now.
        if (0 != iControlHeight)
        {
          if (c.Height != iControlHeight)
          {
            // The last component was a different height. We can't do our algorithm
            // without all things being the same height. So, we default the placement
            // and forget about our nice little packing in the middle of the screen.
            PlaceInLowerRight(rcScreen, out x, out y);
            return;
          }
        }
        else iControlHeight = c.Height;
        if (0 != iControlWidth)
        {
          if (c.Width != iControlWidth)
          {
            // The last component was a different width. Essentially,  this is the same
            // story as above.
            PlaceInLowerRight(rcScreen, out x, out y);
            return;
          }
        }
        else iControlWidth = c.Width;

        // Get the "row" and the "column" associated with the point
        Int32 iRow = (point.Y - pointOrigin.Y) / sizeSpace.Height;
        // Integer division rounds toward zero, so a gadget up to one cell left of or above the
        // origin still lands in row or column 0.
        Int32 iColumn = (point.X - pointOrigin.X) / sizeSpace.Width;

        // Not every gadget is within this runspace.

        if ((iColumn >= 0) && (iRow >= 0) &&
          (iColumn < iColumns) && (iRow < iRows))
        {
          boolsFreeSpace[iRow, iColumn] = true;
        }
      }

      // Now, we have a grid of Boolean values representing the space in the
      // parent. Find a place to put our new gadget.

      for (Int32 iRow = 0; iRow < iRows; iRow++)
      {
        for (Int32 iColumn = 0; iColumn < iColumns; iColumn++)
        {
          // The search goes row by row and takes the first free cell, top-left first.
          if (boolsFreeSpace[iRow, iColumn] == false)
          {
            x = pointOrigin.X + (sizeSpace.Width * iColumn);
            y = pointOrigin.Y + (sizeSpace.Height * iRow);
            return;
          }
        }
      }
      // We've gone to the end of our list, and haven't 
      // found anywhere to put this thing. We'll put it 
      // in the lower right corner of the parent.

      PlaceInLowerRight(rcScreen, out x, out y);
    }

    // We can determine this information from the rectangle.

    private static void PlaceInLowerRight (Rectangle rect, out Int32 x, out Int32 y)
    {
      // The fixed offsets give the lower right spot for a gadget assumed to be 161 by 66.
      x = rect.Right - 161;
      y = rect.Bottom - 66;
    }
  }

  /// <summary>
  /// Marks a control class for MonitorGrid placement. Only its presence is checked, never Name or
  /// Version.
  /// </summary>
  public class MonitorGridParticipant : Attribute
  {
    public Double Version = 2.0;
    public String Name {get; }
    public MonitorGridParticipant (String name)
    {
      Name = name;
    }
  }
}
