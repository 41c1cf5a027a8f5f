/*
 * Removes a leading folder from relative data file references in an ACAML document when that
 * folder has the same name as the directory holding the .acaml file. NeedsFix and Apply share
 * FindIssue, which works out that directory name, walks each injection's binary data down to its
 * DataFileRefType items and hands each match to a callback. NeedsFix's callback only reports the
 * match, while Apply's callback rewrites Path to its file name part.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    public class DataFileReferencePathAcamlFix : IAcamlFix
    {
        public int OrderNumber
        {
            get
            {
                return 210;
            }
        }

        /// <summary>
        /// Example: the document is stored in a directory named Batch1 and a reference reads
        /// Batch1\inj1.dx. If pathHelper splits paths as System.IO.Path does, the reference becomes
        /// inj1.dx. Rooted paths and references under other folders are left unchanged.
        /// </summary>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            return FindIssue(acaml, pathHelper, (type, provider) =>
            {
                type.Path = provider.GetFileName(type.Path);
                return true;
            });
        }


        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            return FindIssue(acaml, pathHelper, (type, provider) =>
            {
                return true;
            });
        }


        /// <summary>
        /// Null BinaryData, DirItems and DataItems collections are skipped. The query is lazy, so
        /// the rooted and directory-name tests run only while FindIssue enumerates it.
        /// </summary>
        private static IEnumerable<DataFileRefType> FindDataFileRefTypesContainingAcamlStorageDirectory(IEnumerable<InjectionMeasDataType> measData, IPathHelper pathHelper, string storageDirectoryName)
        {
            return measData.Select(measDataType => measDataType.BinaryData).Where(binaryData => binaryData != null).Select(binaryData => binaryData.DirItems).Where(dirItems => dirItems != null).SelectMany(dirItems => dirItems).Where(dirItem => dirItem.DataItems != null).SelectMany(dirItem => dirItem.DataItems).Select(dataItem => dataItem.Data).Select(data => data.Item).OfType<DataFileRefType>().Where(refType => !pathHelper.IsPathRooted(refType.Path) && pathHelper.GetDirectoryName(refType.Path) == storageDirectoryName);
        }

        private static bool FindIssue(IACAML acaml, IPathHelper pathHelper, System.Func<DataFileRefType, IPathHelper, bool> repairFunction)
        {
            //Get the .acaml file's directory name.
            string storageDirectoryFullName = pathHelper.GetDirectoryName(acaml.DocumentStoragePath);
            //Get this directory's name.
            string storageDirectoryName = pathHelper.GetFileName(storageDirectoryFullName);

            InjectionsType injectionsType = acaml.Doc.Content.Injections;
            if (injectionsType == null)
            {
                return false;
            }

            List<InjectionMeasDataType> data = injectionsType.MeasData;
            if (data != null && data.Count > 0)
            {
                var dataFileRefTypes = FindDataFileRefTypesContainingAcamlStorageDirectory(data, pathHelper, storageDirectoryName);

                bool isAnyIssueRepaired = false;
                foreach (var dataFileRefType in dataFileRefTypes)
                {
                    // The flag holds the value of the last callback. Both callbacks return true,
                    // so the method returns true when at least one reference matched, and Apply
                    // still visits every match because the loop never breaks.
                    isAnyIssueRepaired = repairFunction(dataFileRefType, pathHelper);
                }

                return isAnyIssueRepaired;
            }

            return false;
        }
    }
}
