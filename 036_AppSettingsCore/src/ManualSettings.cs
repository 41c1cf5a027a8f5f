using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AppSettingsCore
{
    public class GridDictionary
    {
        /// <summary>
        /// SingleOrDefault throws if two entries share a name; Set keeps names unique.
        /// </summary>
        public GridInfo Get(string gridName) => GridInfo
            .Where(kvp => kvp.Name == gridName)
            .SingleOrDefault();

        public void Set(GridInfo gridInfo)
        {
            // Removing first keeps at most one entry per grid name.
            GridInfo.RemoveAll(xs => xs.Name == gridInfo.Name);
            GridInfo.Add(gridInfo);
        }

        public List<GridInfo> GridInfo { get; set; } = new List<GridInfo>();
    }

    public class GridInfo
    {
        public string Name { get; set; }
        public string Layout { get; set; }
        /// <summary>
        /// The default freezes one column and no rows.
        /// </summary>
        public Size Frozen { get; set; } = new Size(1, 0);
    }

    public class RectDictionary
    {
        /// <summary>
        /// Positions are keyed by total screen pixels, so each screen size keeps its own rectangle;
        /// an unmatched key gives an empty Rectangle.
        /// </summary>
        public Rectangle Get(int totalScreenPixels, System.Type formType) => FormRectangles
            .Where(tar => tar.TotalScreenPixels == totalScreenPixels && tar.TypeName == formType.Name)
            .Select(tar => tar.Rectangle)
            .FirstOrDefault();

        public void Set(int totalScreenPixels, System.Type formType, Rectangle rectangle)
        {
            // Drops duplicate keys that may come from a hand-edited file, keeping the first of
            // each.
            FormRectangles =
                FormRectangles
                    .GroupBy(t => (t.TotalScreenPixels, t.TypeName))
                    .Select(g => g.First())
                    .ToList();

            var foundOrCreated = FormRectangles.FirstOrDefault(t => t.TotalScreenPixels == totalScreenPixels && t.TypeName == formType.Name);
            if (foundOrCreated == null)
            {
                foundOrCreated = new DesktopAreaAndTypeNameAndRectangle();
                foundOrCreated.TotalScreenPixels = totalScreenPixels;
                foundOrCreated.TypeName = formType.Name;
                FormRectangles.Add(foundOrCreated);
            }

            foundOrCreated.Rectangle = rectangle;
        }

        public List<DesktopAreaAndTypeNameAndRectangle> FormRectangles { get; set; } = new List<DesktopAreaAndTypeNameAndRectangle>();
    }

    public class DesktopAreaAndTypeNameAndRectangle
    {
        public int TotalScreenPixels { get; set; }
        public string TypeName { get; set; }
        public Rectangle Rectangle { get; set; }
    }
}
