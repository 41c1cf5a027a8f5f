/*
 * Routes direct DataTable edits into application commands and blocks direct edits to read-only
 * tables, using one selfChanging flag guarded by the command context's lock object. Editable-table
 * handlers turn row deletions and column changes into commands built by subclass factory methods,
 * and set the flag while each command runs so the events it raises pass through instead of
 * recursing. The internal AddRow, RemoveRow, SetColumnValues and SetColumnValue methods mark the
 * row dirty, return early if a change is already running, and otherwise set the flag and hand the
 * work to the RowIdBase. Non-editable handlers throw unless the flag is set. MergeResults replaces
 * one batch's rows with another dataset's content.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;
  using System.IO;
  using Agilent.MassSpectrometry.CommandModel;

  public abstract class DataSetBase : QuantitationDataSet
  {
    private const string CatBase = "AppCommand.DataSetBase";
    /// <summary>
    /// Category passed to the Trace.WriteLineIf call in each of the four row-editing methods; the
    /// prefix marks these messages as verbose.
    /// </summary>
    private const string CatVerbose = "[VERBOSE] " + CatBase;

    /// <summary>
    /// Add an empty row to the table using the specified RowIdBase identifying the row.
    /// Initializes the column values specified in the RowIdBase.
    /// </summary>
    /// <param name="rowId"></param>
    delegate void AddRowMethod(RowIdBase rowId);

    /// <summary>
    /// Used as completion status state on a thread.
    /// </summary>
    delegate void EmptyMethod();

    delegate void MergeMethod(QuantitationDataSet dataset, short batchId);

    delegate void MergeResultsMethod(short batchId, short sampleId, short compoundId,
      QuantitationDataSet dataset);

    delegate void RemoveChildRowsMethod(RowIdBase rowId);
    /// <summary>
    /// Remove a row from the table identified by the RowId.
    /// </summary>
    /// <param name="rowId"></param>
    delegate void RemoveRowMethod(RowIdBase rowId);

    delegate void RestoreRowMethod(RowStore store);

    delegate void SetColumnValueMethod(RowIdBase rowId, string columnName, System.Object value);

    /// <summary>
    /// Set column values for a row in the table identified by the RowIdBase.
    /// </summary>
    /// <param name="rowId"></param>
    /// <param name="nameValues"></param>
    delegate void SetColumnValuesMethod(RowIdBase rowId, IEnumerable<NameValue> nameValues);

    /// <summary>
    /// Supplies LockObject and NumberFormat, so the locks in this class use the context's lock
    /// rather than one owned by the dataset.
    /// </summary>
    AppCommandContext commandContext;
    /// <summary>
    /// True while a change made by this class, or one bracketed by BeginChange and EndChange, is
    /// under way. Handlers let events through while it is set, and the editing methods skip
    /// re-entry.
    /// </summary>
    bool selfChanging;

    internal DataSetBase(AppCommandContext context)
    {
      this.commandContext = context;
    }

    /// <summary>
    /// Subclasses build the commands the editable handlers run. SetDirty is called before the
    /// re-entry check in the four editing methods, so a row is marked dirty even when its edit is
    /// skipped.
    /// </summary>
    internal abstract AppCommandBase CreateDeleteRowCommand(DataRow row);
    internal abstract AppCommandBase CreateSetColumnCommand(DataRow row,
      DataColumn column, object proposedValue);
    internal abstract void SetDirty(RowIdBase rowId, bool dirty);

    #region DataTable Event Handlers

    /// <summary>
    /// Attaches the editable handlers when connect is true and detaches them otherwise; calling
    /// with true twice subscribes each handler twice, so calls should be paired.
    /// </summary>
    internal void ConnectEditableTable(DataTable table, bool connect)
    {
      if (connect)
      {
        table.TableNewRow += EditableTableNewRow;
        table.RowChanged += EditableTableRowChanged;
        table.RowDeleting += EditableTableRowDeleting;
        table.RowDeleted += EditableTableRowDeleted;
        table.ColumnChanging += EditableTableColumnChanging;
        table.ColumnChanged += EditableTableColumnChanged;
      }
      else
      {
        table.TableNewRow -= EditableTableNewRow;
        table.RowChanged -= EditableTableRowChanged;
        table.RowDeleting -= EditableTableRowDeleting;
        table.RowDeleted -= EditableTableRowDeleted;
        table.ColumnChanging -= EditableTableColumnChanging;
        table.ColumnChanged -= EditableTableColumnChanged;
      }
    }
    /// <summary>
    /// Unlike the editable set, this one also hooks RowChanging, so direct Add, Change and Delete
    /// calls are stopped before they apply.
    /// </summary>
    internal void ConnectNonEditableTable(DataTable table, bool connect)
    {
      if (connect)
      {
        table.TableNewRow += NonEditableTableNewRow;
        table.RowChanging += NonEditableTableRowChanging;
        table.RowChanged += NonEditableTableRowChanged;
        table.RowDeleting += NonEditableTableRowDeleting;
        table.RowDeleted += NonEditableTableRowDeleted;
        table.ColumnChanging += NonEditableTableColumnChanging;
        table.ColumnChanged += NonEditableTableColumnChanged;
      }
      else
      {
        table.TableNewRow -= NonEditableTableNewRow;
        table.RowChanging -= NonEditableTableRowChanging;
        table.RowChanged -= NonEditableTableRowChanged;
        table.RowDeleting -= NonEditableTableRowDeleting;
        table.RowDeleted -= NonEditableTableRowDeleted;
        table.ColumnChanging -= NonEditableTableColumnChanging;
        table.ColumnChanged -= NonEditableTableColumnChanged;
      }
    }

    /// <summary>
    /// Handles row added events.
    /// </summary>
    /// <remarks>
    /// This handler is provided if we start supporting application level
    /// row addition someday.
    /// </remarks>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    internal void EditableTableNewRow(object sender, DataTableNewRowEventArgs e)
    {
    }

    internal virtual void EditableTableRowChanged(object sender, DataRowChangeEventArgs e)
    {
      lock (this.LockObject)
      {
        // Only additions started by this class are allowed; throwing from RowChanged makes an
        // outside Add call fail.
        if ((DataRowAction.Add == e.Action) && !this.selfChanging)
        {
          throw new ApplicationCommandException(ExceptionMessages.AddingRowNotSupported);
        }
      }
    }

    internal void EditableTableRowDeleting(object sender, DataRowChangeEventArgs e)
    {
      lock (this.LockObject)
      {
        // A delete raised by a command or by the cascade below re-enters here and stops at this
        // check, so no further command is created.
        if (selfChanging)
        {
          return;
        }

        // The command is built before the flag is set; the flag then covers both running it and
        // deleting the children.
        AppCommandBase command = this.CreateDeleteRowCommand(e.Row);
        try
        {
          this.selfChanging = true;
          command.Execute();
        }
        finally
        {
          this.selfChanging = false;
        }

        try
        {
          this.selfChanging = true;
          foreach (DataRelation relation in e.Row.Table.ChildRelations)
          {
            // Check if the relation is a parent-child relation
            // by checking for a key constraint on the child table.
            if (relation.ChildKeyConstraint != null)
            {
              DataRow[] childRows = e.Row.GetChildRows(relation);
              foreach (DataRow row in childRows)
              {
                // Each child's Delete raises RowDeleting on its own table, which returns early
                // while the flag is set, so no command is created for it.
                row.Delete();
              }
            }
          }
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    internal void EditableTableRowDeleted(object sender, DataRowChangeEventArgs e)
    {
    }

    internal void EditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
    {
      lock (this.LockObject)
      {
        if (this.selfChanging)
        {
          return;
        }

        // A row built with NewRow but not yet added to a table can be filled without creating
        // commands.
        if (e.Row.RowState == DataRowState.Detached)
        {
          return;
        }

        AppCommandBase command = this.CreateSetColumnCommand(e.Row, e.Column,
          e.ProposedValue);

        try
        {
          this.selfChanging = true;
          // The command's own write to this column re-enters this handler and returns at the
          // selfChanging check.
          command.Execute();
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    internal virtual void EditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
    }
    #endregion

    #region DataTable Event Handlers - Non-editable

    internal void NonEditableTableNewRow(object sender, DataTableNewRowEventArgs e)
    {
      lock (this.LockObject)
      {
        // Even creating a row with NewRow on a read-only table throws unless a change from this
        // class is under way.
        if (!this.selfChanging)
        {
          throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
        }
      }
    }
    internal virtual void NonEditableTableRowChanging(object sender, DataRowChangeEventArgs e)
    {
      // Only Delete, Change and Add are checked; other actions, such as the Commit raised by
      // AcceptChanges, pass without a check.
      switch (e.Action)
      {
        case DataRowAction.Delete:
        case DataRowAction.Change:
        case DataRowAction.Add:
          lock (this.LockObject)
          {
            if (!this.selfChanging)
            {
              throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
            }
          }
          break;
      }
    }

    internal void NonEditableTableRowChanged(object sender, DataRowChangeEventArgs e)
    {
    }

    internal void NonEditableTableRowDeleting(object sender, DataRowChangeEventArgs e)
    {
	  if(!this.selfChanging)
	  {
      throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
	  }
    }

    internal void NonEditableTableRowDeleted(object sender, DataRowChangeEventArgs e)
    {
    }

    internal virtual void NonEditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
    {
      lock (this.LockObject)
      {
        if (!this.selfChanging)
        {
          throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
        }
      }
    }
    internal void NonEditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
    }
    #endregion

    #region Properties

    public object LockObject
    {
      // C# locks are re-entrant on the same thread, so a command run while this lock is held can
      // call back into these methods without blocking.
      get { return this.commandContext.LockObject; }
    }

    public AppCommandContext CommandContext
    {
      get { return this.commandContext; }
    }

    internal bool SelfChanging
    {
      get
      {
        lock (this.LockObject)
        {
          return this.selfChanging;
        }
      }
      set
      {
        lock (this.LockObject)
        {
          this.selfChanging = value;
        }
      }
    }
    public override INumericFormat NumberFormat
    {
      get { return this.commandContext.NumberFormat; }
    }
    #endregion

    /// <summary>
    /// Row id classes call this pair around direct table edits in try/finally. EndChange sets the
    /// flag to false outright rather than restoring its earlier value, so after a nested pair the
    /// flag is false.
    /// </summary>
    internal void BeginChange()
    {
      lock (this.LockObject)
      {
        this.selfChanging = true;
      }
    }

    internal void EndChange()
    {
      lock (this.LockObject)
      {
        this.selfChanging = false;
      }
    }

    /// <summary>
    /// Add a row that identified by the RowId. 
    /// </summary>
    /// <remarks>
    /// Sets the column values in the RowId.
    /// </remarks>
    /// <param name="rowId"></param>
    internal void AddRow(RowIdBase rowId)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "AddRow", CatVerbose);

      lock (this.LockObject)
      {
        // Marked dirty before the re-entry check, so an add requested while another change runs is
        // recorded as dirty but is not performed here.
        this.SetDirty(rowId, true);

        if (this.selfChanging)
        {
          return;
        }

        try
        {
          this.selfChanging = true;
          // The row id fills in its key columns and inserts the row; the calibration version also
          // calls BeginChange and EndChange itself.
          rowId.AddRowTo(this);
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    /// <summary>
    /// Remove a row that identified by the RowId. 
    /// </summary>
    /// <param name="rowId"></param>
    internal void RemoveRow(RowIdBase rowId)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "RemoveRow", CatVerbose);

      lock (this.LockObject)
      {
        this.SetDirty(rowId, true);

        if (this.selfChanging)
        {
          return;
        }

        try
        {
          this.selfChanging = true;
          // For calibration rows, a missing row raises ApplicationCommandException, and the
          // finally still clears the flag.
          rowId.RemoveRowFrom(this);
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    /// <summary>
    /// Sets column values in the row that identified by the RowId. 
    /// </summary>
    /// <param name="rowId"></param>
    /// <param name="nameValues"></param>
    internal void SetColumnValues(RowIdBase rowId, IEnumerable<NameValue> nameValues)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "SetColumnValues", CatVerbose);

      lock (this.LockObject)
      {
        this.SetDirty(rowId, true);

        if (this.selfChanging)
        {
          return;
        }

        try
        {
          this.selfChanging = true;

          // For calibration rows, FindRow falls back to the row keyed by the batch's calibration
          // reference sample when the exact row is absent.
          DataRow pointerRow = rowId.FindRow(this);

          foreach (NameValue pair in nameValues)
          {
            // Null becomes DBNull.Value because DataRow stores missing values as DBNull. An
            // unknown column or an unsuitable value raises ArgumentException, rewrapped below;
            // pairs set before the failing one stay in the row.
            pointerRow[pair.Name] = (null == pair.Value) ? DBNull.Value :
              pair.Value;
          }
        }
        catch (ArgumentException exception)
        {
          throw new ApplicationCommandException(exception.Message,
            exception);
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    /// <summary>
    /// Sets a column value in the row that identified by the RowId. 
    /// </summary>
    /// <param name="rowId"></param>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    internal void SetColumnValue(RowIdBase rowId, string columnName,
      object value)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "SetColumnValue", CatVerbose);

      lock (this.LockObject)
      {
        this.SetDirty(rowId, true);

        if (this.selfChanging)
        {
          return;
        }

        try
        {
          this.selfChanging = true;

          DataRow pointerRow = rowId.FindRow(this);

          pointerRow[columnName] = value == null ? DBNull.Value : value;
          // Unlike SetColumnValues, this path accepts the change at once, so the row returns to
          // Unchanged and a later RejectChanges will not undo this value.
          pointerRow.AcceptChanges();
        }
        catch (ArgumentException exception)
        {
          throw new ApplicationCommandException(exception.Message,
            exception);
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    public void RemoveChildRows(RowIdBase rowId)
    {
      lock (this.LockObject)
      {
        // This method marks nothing dirty and does nothing while another change is under way.
        if (this.selfChanging)
        {
          return;
        }

        try
        {
          DataRow row = rowId.FindRow(this);
          if (null == row)
          {
            throw new ApplicationCommandException(ExceptionMessages.RowNotFound);
          }

          this.selfChanging = true;

          foreach (DataRelation relation in row.Table.ChildRelations)
          {
            // Check if the relation is a parent-child relation
            // by checking for a key constraint on the child table.
            if (relation.ChildKeyConstraint != null)
            {
              // GetChildRows returns an array snapshot, so removing rows inside the loop does not
              // disturb the enumeration; Rows.Remove leaves no Deleted state for RejectChanges to
              // undo.
              DataRow[] childRows = row.GetChildRows(relation);
              foreach (DataRow childRow in childRows)
              {
                // Remove directly from table instead of using command
                // to avoid removing child rows of child rows.
                childRow.Table.Rows.Remove(childRow);
              }
            }
          }
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    public void RestoreRow(RowStore rowStore)
    {
      lock (this.LockObject)
      {
        try
        {
          this.selfChanging = true;
          // With constraints off, a row can be written back before the rows it refers to. Turning
          // them on again in the finally re-checks them and throws ConstraintException if any is
          // broken.
          this.EnforceConstraints = false;
          rowStore.Restore(this);
        }
        finally
        {
          this.selfChanging = false;
          this.EnforceConstraints = true;
        }
      }
    }

    public void RestoreChildRows(RowStore rowStore)
    {
      lock (this.LockObject)
      {
        try
        {
          this.selfChanging = true;
          // Constraints stay on here, so each child's parent row has to be present already, for
          // example through an earlier RestoreRow.
          foreach (RowStore child in rowStore.Children)
          {
            child.Restore(this);
          }
        }
        finally
        {
          this.selfChanging = false;
        }
      }
    }

    /// <summary>
    /// Merge the contents of a data set into this one.
    /// </summary>
    /// <param name="dataset"></param>
    public void MergeResults(QuantitationDataSet dataset, short batchId)
    {
      try
      {
        // Accepting first means the RejectChanges in the catch rolls back only what this merge
        // did.
        this.AcceptChanges();
        this.EnforceConstraints = false;
        this.selfChanging = true;

        // Avoid the execution of each table's event functions.
        foreach (DataTable table in this.Tables)
        {
          table.BeginLoadData();
        }

        // Remove all the rows of the batch since they will all be
        // replaced by the new data set.
        foreach (DataTable table in this.Tables)
        {
          // Builds a filter such as the batch-ID column equal to 3 when batchId is 3. A table
          // without that column makes Select throw, which sends control to the rollback.
          DataRow[] rows = table.Select(SchemaConsts.BatchBatchID + "=" 
            + batchId.ToString());
          foreach (DataRow row in rows)
          {
            row.Delete();
          }
        }

        using (MemoryStream stream = new MemoryStream())
        {
          // Writing the source to XML and reading it back copies all of its rows, not only those
          // of batchId, into this dataset; Position is reset so ReadXml starts at the beginning.
          dataset.WriteXml(stream);
          stream.Position = 0;
          this.ReadXml(stream);
        }
        // Commits the deletions and the loaded rows together.
        this.AcceptChanges();
      }
      catch (System.Exception)
      {
        // Any failure returns the dataset to the state accepted at the start and rethrows.
        this.RejectChanges();
        throw;
      }
      finally
      {
        this.selfChanging = false;
        // The nested finally makes EndLoadData run for every table even if re-enabling constraints
        // throws.
        try
        {
          this.EnforceConstraints = true;
        }
        finally
        {
          foreach (DataTable table in this.Tables)
          {
            table.EndLoadData();    
          }
        }
      }
    }

    internal void CommitChanges()
    {
      AcceptChanges();
    }
  }
}
