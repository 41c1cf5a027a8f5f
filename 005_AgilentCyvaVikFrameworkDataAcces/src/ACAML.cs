namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRoot(Namespace="urn:schemas-agilent-com:acaml21", IsNullable=false)]
    [XmlType(AnonymousType=true, Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Serializable()]
    public class ACAML : IACAML, IObjectRoot
    {
    
        private DocChecksumType checksumField;
        
        private MigrationHistoryType migrationHistoryField;
        
        private DocType docField;
        
        public DocChecksumType Checksum
        {
            get
            {
                return this.checksumField;
            }
            set
            {
                this.checksumField = value;
            }
        }
        
        public MigrationHistoryType MigrationHistory
        {
            get
            {
                return this.migrationHistoryField;
            }
            set
            {
                this.migrationHistoryField = value;
            }
        }
        
        public DocType Doc
        {
            get
            {
                return this.docField;
            }
            set
            {
                this.docField = value;
            }
        }

        public string DocumentStoragePath { get; set; }
    }
}
