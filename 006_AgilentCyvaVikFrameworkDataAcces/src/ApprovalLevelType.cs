namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System.Xml.Serialization;

    using System;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    public class ApprovalLevelType : IApprovalLevelType
    {
        
        private int levelNoField;
        
        private string levelNameField;
        
        private UserLinkType entryByField;
        
        private System.DateTime entryDateField;
        
        private string reasonField;
        
        private string commentField;
        
        /// <remarks/>
        public int LevelNo
        {
            get
            {
                return this.levelNoField;
            }
            set
            {
                this.levelNoField = value;
            }
        }
        
        /// <remarks/>
        public string LevelName
        {
            get
            {
                return this.levelNameField;
            }
            set
            {
                this.levelNameField = value;
            }
        }
        
        /// <remarks/>
        public UserLinkType EntryBy
        {
            get
            {
                return this.entryByField;
            }
            set
            {
                this.entryByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime EntryDate
        {
            get
            {
                return this.entryDateField;
            }
            set
            {
                this.entryDateField = value;
            }
        }
        
        /// <remarks/>
        public string Reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
            }
        }
        
        /// <remarks/>
        public string Comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }
    }
}
