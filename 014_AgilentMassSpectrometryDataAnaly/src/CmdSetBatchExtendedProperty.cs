/*
 * Sets one named batch attribute from a string, parsing it into the type that attribute needs, and
 * writes the typed result both into a BatchAttributes object and into the data set's
 * ExtendedProperties under the same key. Do uses Context.EditingMethod to pick the target: either
 * the method data set, or the batch data set together with the batch file stored under batchId. It
 * records the previous ExtendedProperties entry as text in oldValue, applies the change and then
 * marks the chosen data set dirty. GetActionString reads oldValue, so its text only shows a
 * previous value after Do has run.
 */
using System;
using System.Data;
using System.Globalization;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

using CommonServices.PrimitiveData;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an AppCommand object to set the values in the rows of the batch DataSet
    /// </summary>
    [CommandClass( "QuantSetBatchExtendedProperty" )]
    public sealed class CmdSetBatchExtendedProperty : AppCommandBase
    {
        /// <summary>
        /// Index into Context.BatchFiles and the key for the dirty mark; when a method is being
        /// edited it does not choose the BatchAttributes.
        /// </summary>
        private short batchId;
        /// <summary>
        /// Selects the switch case in Do and is also the ExtendedProperties key read for oldValue,
        /// so a name with no case still records oldValue and a dirty mark but changes nothing.
        /// </summary>
        private string name;
        /// <summary>
        /// Raw text of the new value, parsed per attribute in Do.
        /// </summary>
        private string value;
        /// <summary>
        /// Previous value as text, set by Do. It is empty when the key is absent or its entry is
        /// null, and null before Do runs, which String.Format prints as empty text.
        /// </summary>
        private string oldValue;

        /// <summary>
        /// Constructor for command object to insert values into
        /// the batch DataSet at a particular RowID.
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="batchId">batch id of row</param>
        /// <param name="name">Batch attribute name</param>
        /// <param name="value">Batch attribute value</param>
        [CommandEntry]
        public CmdSetBatchExtendedProperty( AppCommandContext context, short batchId, string name, string value )
            : base( context )
        {
            // Nothing is parsed here, so a malformed value only fails once Do runs.
            this.batchId = batchId;
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Returns null on success; any failure while parsing or assigning is rethrown as
        /// ApplicationCommandException, and the dirty mark in finally is made either way.
        /// </summary>
        public override object Do()
        {
            try
            {
                QuantitationDataSet dataSet;
                BatchAttributes attr;

                // While a method is edited, the method data set supplies both the
                // ExtendedProperties and the BatchAttributes; otherwise the attributes come from
                // the batch file stored under batchId.
                if( Context.EditingMethod )
                {
                    dataSet = Context.MethodDataSet;
                    attr = Context.MethodDataSet.BatchAttributes;
                }
                else
                {
                    dataSet = Context.BatchDataSet;
                    attr = Context.BatchFiles[ batchId ].BatchAttributes;
                }

                // oldValue is read before the switch, so it holds the earlier value even if
                // parsing then fails.
                if( dataSet.ExtendedProperties.ContainsKey( name ) )
                {
                    // Stored entries are typed values turned back into text by ToString in the
                    // current culture, so a stored 2.5 reads "2,5" in a culture with a decimal
                    // comma.
                    oldValue = ( dataSet.ExtendedProperties[ name ] == null ) ? string.Empty : dataSet.ExtendedProperties[ name ].ToString();
                }
                else
                {
                    oldValue = string.Empty;
                }

                // Each case assigns the parsed value to attr first and then copies the property
                // back out into ExtendedProperties, so both end up with the same typed value; a
                // parse failure leaves both untouched.
                switch( name )
                {
                    case "ReferenceWindow":
                        {
                            // With the invariant culture, "2.5" parses as 2.5 whatever the UI
                            // culture; text that is not a number throws FormatException, which the
                            // catch below wraps.
                            attr.ReferenceWindow = double.Parse( value, CultureInfo.InvariantCulture );
                            dataSet.ExtendedProperties[ "ReferenceWindow" ] = attr.ReferenceWindow;
                            break;
                        }

                    case "NonReferenceWindow":
                        {
                            attr.NonReferenceWindow = double.Parse( value, CultureInfo.InvariantCulture );
                            dataSet.ExtendedProperties[ "NonReferenceWindow" ] = attr.NonReferenceWindow;
                            break;
                        }

                    case "CorrelationWindow":
                        {
                            attr.CorrelationWindow = double.Parse( value, CultureInfo.InvariantCulture );
                            dataSet.ExtendedProperties[ "CorrelationWindow" ] = attr.CorrelationWindow;
                            break;
                        }

                    case "ReferenceWindowPercentOrMinutes":
                        {
                            // The units are parsed by Enums.ParseRTRecognitionWindowUnits rather
                            // than by Enum.Parse.
                            attr.ReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits( value );
                            dataSet.ExtendedProperties[ "ReferenceWindowPercentOrMinutes" ] = attr.ReferenceWindowPercentOrMinutes;
                            break;
                        }

                    case "NonReferenceWindowPercentOrMinutes":
                        {
                            attr.NonReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits( value );
                            dataSet.ExtendedProperties[ "NonReferenceWindowPercentOrMinutes" ] = attr.NonReferenceWindowPercentOrMinutes;
                            break;
                        }

                    case "ApplyMultiplierISTD":
                        {
                            // bool.Parse accepts "True" or "false" in any letter case; "1" or
                            // "yes" throws FormatException.
                            attr.ApplyMultiplierISTD = bool.Parse( value );
                            dataSet.ExtendedProperties[ "ApplyMultiplierISTD" ] = attr.ApplyMultiplierISTD;
                            break;
                        }

                    case "ApplyMultiplierSurrogate":
                        {
                            attr.ApplyMultiplierSurrogate = bool.Parse( value );
                            dataSet.ExtendedProperties[ "ApplyMultiplierSurrogate" ] = attr.ApplyMultiplierSurrogate;
                            break;
                        }

                    case "ApplyMultiplierMatrixSpike":
                        {
                            attr.ApplyMultiplierMatrixSpike = bool.Parse( value );
                            dataSet.ExtendedProperties[ "ApplyMultiplierMatrixSpike" ] = attr.ApplyMultiplierMatrixSpike;
                            break;
                        }

                    case "ApplyMultiplierTarget":
                        {
                            attr.ApplyMultiplierTarget = bool.Parse( value );
                            dataSet.ExtendedProperties[ "ApplyMultiplierTarget" ] = attr.ApplyMultiplierTarget;
                            break;
                        }

                    case "IgnorePeaksNotFound":
                        {
                            attr.IgnorePeaksNotFound = bool.Parse( value );
                            dataSet.ExtendedProperties[ "IgnorePeaksNotFound" ] = attr.IgnorePeaksNotFound;
                            break;
                        }

                    case "RelativeISTD":
                        {
                            attr.RelativeISTD = bool.Parse( value );
                            dataSet.ExtendedProperties[ "RelativeISTD" ] = attr.RelativeISTD;
                            break;
                        }

                    case "LibraryPathFileName":
                        {
                            // Path attributes are stored as given, with no parsing.
                            attr.LibraryPathFileName = value;
                            dataSet.ExtendedProperties[ "LibraryPathFileName" ] = attr.LibraryPathFileName;
                            break;
                        }

                    case "RefLibraryPathFileName":
                        {
                            attr.RefLibraryPathFileName = value;
                            dataSet.ExtendedProperties[ "RefLibraryPathFileName" ] = attr.RefLibraryPathFileName;
                            break;
                        }

                    case "RefLibraryPatternPathFileName":
                        {
                            attr.RefLibraryPatternPathFileName = value;
                            dataSet.ExtendedProperties[ "RefLibraryPatternPathFileName" ] = attr.RefLibraryPatternPathFileName;
                            break;
                        }

                    case "CCMaximumElapsedTimeInHours":
                        {
                            attr.CCMaximumElapsedTimeInHours = double.Parse( value, CultureInfo.InvariantCulture );
                            dataSet.ExtendedProperties[ "CCMaximumElapsedTimeInHours" ] = attr.CCMaximumElapsedTimeInHours;
                            break;
                        }

                    case "BracketingType":
                        {
                            // Enum.Parse here is case-sensitive, so the text must match a
                            // BracketingType member name exactly or be a numeric string.
                            attr.BracketingType = ( BracketingType )Enum.Parse( typeof( BracketingType ), value );
                            dataSet.ExtendedProperties[ "BracketingType" ] = attr.BracketingType;
                            break;
                        }

                    case "StandardAddition":
                        {
                            attr.StandardAddition = bool.Parse( value );
                            dataSet.ExtendedProperties[ "StandardAddition" ] = attr.StandardAddition;
                            break;
                        }

                    case "DynamicBackgroundSubtraction":
                        {
                            attr.DynamicBackgroundSubtraction = bool.Parse( value );
                            dataSet.ExtendedProperties[ "DynamicBackgroundSubtraction" ] = attr.DynamicBackgroundSubtraction;
                            break;
                        }

                    case "BatchName":
                        {
                            attr.BatchName = value;
                            dataSet.ExtendedProperties[ "BatchName" ] = attr.BatchName;
                            break;
                        }

                    case "LibraryMethodPathFileName":
                        {
                            attr.LibraryMethodPathFileName = value;
                            dataSet.ExtendedProperties[ "LibraryMethodPathFileName" ] = attr.LibraryMethodPathFileName;
                            break;
                        }

                    case "FeatureDetection":
                        {
                            attr.FeatureDetection = bool.Parse( value );
                            dataSet.ExtendedProperties[ "FeatureDetection" ] = attr.FeatureDetection;
                            break;
                        }

                    case "UseProfileData":
                        {
                            attr.UseProfileData = bool.Parse( value );
                            dataSet.ExtendedProperties[ "UseProfileData" ] = attr.UseProfileData;
                            break;
                        }

                    // Unrecognized names fall through without any change and throw nothing.
                    default:
                        {
                            // ignore those which are not used right now.
                            break;
                        }
                }
            }
            catch( Exception ex )
            {
                // The message carries the name, the raw value and the inner message, and the
                // original exception is kept as the inner exception.
                throw new ApplicationCommandException( string.Format( CultureInfo.CurrentUICulture, ExceptionMessages.FailedToSetBatchAttribute, name, value.ToString(), ex.Message ), ex );
            }
            finally
            {
                // If the batch is in EditMethod then it is the MethodDataSet
                // that needs to be set to dirty, otherwise its the batch dataset
                // that is dirty.
                if( Context.EditingMethod )
                {
                    // Method edits are marked dirty through a sample row ID with sample -1 under
                    // batchId, not through SetBatchDirty.
                    SampleRowId row = new SampleRowId( batchId, -1 );
                    Context.MethodDataSet.SetDirty( row, true );
                }
                else
                {
                    // Because this runs in finally, the batch is marked dirty even when Do threw
                    // or the name matched no case.
                    Context.SetBatchDirty( batchId, true );
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.ChangeModelCommand;
            }
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            // Same order as the CommandEntry constructor's parameters after the context.
            return new object[] { batchId, name, value };
        }

        /// <summary>
        /// Gets the action string for this command
        /// </summary>
        /// <returns>Action string</returns>
        public override string GetActionString()
        {
            // FeatureDetection has its own action text, which takes the new and old values but not
            // the name; every other name, including ones Do ignores, uses the general format with
            // name, new value and old value.
            if( name == "FeatureDetection" )
            {
                return string.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetBatchAttributeFeatureDetection, this.value, this.oldValue );
            }	
            else
            {
                return string.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetBatchAttribute, this.name, this.value, this.oldValue );
            }
        }
    }
}
