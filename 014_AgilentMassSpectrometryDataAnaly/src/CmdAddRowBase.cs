namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;

    /// <summary>
    /// Base for commands that add rows to QuantitationDataSet.
    /// </summary>
    public abstract class CmdAddRowBase : AppCommandBase
    {
        /// <summary>
        /// Attributes to assign to data set row
        /// </summary>
        protected List<NameValue> nameValues;

        /// <summary>
        /// DataSet to which this command applies.
        /// </summary>
        internal abstract DataSetBase DataSet { get; }

        /// <summary>
        /// Metadata addressing the atom of data represented by this command.
        /// </summary>
        public abstract RowIdBase RowId { get; }

        /// <summary>
        /// Base construct of most-derived constructor
        /// </summary>
        protected CmdAddRowBase(AppCommandContext context,
            NameValue[] attributes) : base(context)
        {
            // The list is always created, so a null attributes array gives an empty list rather
            // than null.
            nameValues = new List<NameValue>();

            if (attributes != null)
            {
                for (int i = 0; i < attributes.Length; i++)
                {
                    // Each pair is copied through the NameValue constructor instead of storing the
                    // caller's instance.
                    nameValues.Add(new NameValue(attributes[i]));
                }
            }
        }

        public IEnumerable<NameValue> Attributes
        {
            get { return nameValues; }
        }

        public void AddAttribute(string name, object value)
        {
            nameValues.Add(new NameValue(name, value));
        }

        /// <summary>
        /// This sample provides an undoable command so we indicate that by
        /// overriding Type
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.NonNullResult; }
        }

        /// <summary>
        /// Return true since this command supports undo/redo.
        /// </summary>
        public override bool Reversible { get { return true; } }

        /// <summary>
        /// Perform the command.
        /// </summary>
        /// <remarks>Of interest to subclasses only</remarks>
        public override object Do()
        {
            // The row must exist before column values can be assigned to it through RowId.
            DataSet.AddRow(RowId);
            DataSet.SetColumnValues(RowId, nameValues);
            return null;
        }

        /// <summary>
        /// Undo the command.
        /// </summary>
        /// <remarks>Of interest to subclasses only</remarks>
        public override object Undo()
        {
            // Undo removes the whole row whatever attributes were set. Any values added to it
            // later are lost along with it.
            DataSet.RemoveRow(RowId);
            return null;
        }
    }
}
