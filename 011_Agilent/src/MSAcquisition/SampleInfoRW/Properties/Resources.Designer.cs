namespace Agilent.MSAcquisition.SampleInfoRW.Properties {
    /// <summary>
    ///   Строго типизированный класс ресурсов для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан программой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MSAcquisition.SampleInfoRW.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Data File path string is NULL or empty..
        /// </summary>
        internal static string ConfigInfo_dataFilePathNullOrEmpty {
            get {
                return ResourceManager.GetString("ConfigInfo_dataFilePathNullOrEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Configuration XML for ID: {0} not found..
        /// </summary>
        internal static string ConfigInfo_DeviceConfigXmlNotFound {
            get {
                return ResourceManager.GetString("ConfigInfo_DeviceConfigXmlNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to download 
        ///{0} 
        ///file..
        /// </summary>
        internal static string DataFile_ActivityLogMessage_DownloadFailed {
            get {
                return ResourceManager.GetString("DataFile_ActivityLogMessage_DownloadFailed", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на File not found..
        /// </summary>
        internal static string DataFileNotExist {
            get {
                return ResourceManager.GetString("DataFileNotExist", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Acq time (sec).
        /// </summary>
        internal static string IDS_ACQTIME {
            get {
                return ResourceManager.GetString("IDS_ACQTIME", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Balance Override (uL).
        /// </summary>
        internal static string IDS_BALANCEOVERRIDE {
            get {
                return ResourceManager.GetString("IDS_BALANCEOVERRIDE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Barcode.
        /// </summary>
        internal static string IDS_BARCODE {
            get {
                return ResourceManager.GetString("IDS_BARCODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Combined Reports Output File.
        /// </summary>
        internal static string IDS_COMBINEDREPOUTPUTFILE {
            get {
                return ResourceManager.GetString("IDS_COMBINEDREPOUTPUTFILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Comment.
        /// </summary>
        internal static string IDS_COMMENT {
            get {
                return ResourceManager.GetString("IDS_COMMENT", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на CONTENTS.XML. файл.
        /// </summary>
        internal static string IDS_CONTENTS_FILE {
            get {
                return ResourceManager.GetString("IDS_CONTENTS_FILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на CONTENTS.XML. validation failed..
        /// </summary>
        internal static string IDS_CONTENTS_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("IDS_CONTENTS_VALIDATION_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Data file.
        /// </summary>
        internal static string IDS_DATAFILE {
            get {
                return ResourceManager.GetString("IDS_DATAFILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Dilution.
        /// </summary>
        internal static string IDS_DILUTION {
            get {
                return ResourceManager.GetString("IDS_DILUTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample Information fields display names don&apos;t match..
        /// </summary>
        internal static string IDS_DUPLICATE_DISPLAYNAMES {
            get {
                return ResourceManager.GetString("IDS_DUPLICATE_DISPLAYNAMES", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Duplicate system names..
        /// </summary>
        internal static string IDS_DUPLICATE_SYSTEMNAMES {
            get {
                return ResourceManager.GetString("IDS_DUPLICATE_SYSTEMNAMES", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Equilib time (sec).
        /// </summary>
        internal static string IDS_EQUILIBTIME {
            get {
                return ResourceManager.GetString("IDS_EQUILIBTIME", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample Meta Data Element or existing user defined field already exists.
        ///You can&apos;t delete..
        /// </summary>
        internal static string IDS_ERR_FIELD_ALRDY_EXIST {
            get {
                return ResourceManager.GetString("IDS_ERR_FIELD_ALRDY_EXIST", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на File not found:.
        /// </summary>
        internal static string IDS_ERR_FIILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_ERR_FIILE_NOT_FOUND", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на ArrDataValues.
        /// </summary>
        internal static string IDS_ERR_FLD_NOT_FND {
            get {
                return ResourceManager.GetString("IDS_ERR_FLD_NOT_FND", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid Raw Data sample Information..
        /// </summary>
        internal static string IDS_ERR_INVALID_SMPINFO {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_SMPINFO", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample Meta-data Element can not contain a null value.
        ///You cannot delete existing user defined fields..
        /// </summary>
        internal static string IDS_ERR_NULL_FIELD {
            get {
                return ResourceManager.GetString("IDS_ERR_NULL_FIELD", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample information is NULL.
        /// </summary>
        internal static string IDS_ERR_SAMPLEINFO_NULL {
            get {
                return ResourceManager.GetString("IDS_ERR_SAMPLEINFO_NULL", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на SetSchema failed..
        /// </summary>
        internal static string IDS_ERR_SETSCHEMA_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SETSCHEMA_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на AddSampleInfoField failed..
        /// </summary>
        internal static string IDS_ERR_SMPFLD_ADD_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPFLD_ADD_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на GetSampleInfoField failed..
        /// </summary>
        internal static string IDS_ERR_SMPFLD_GET_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPFLD_GET_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на UpdateSampleInfoField failed..
        /// </summary>
        internal static string IDS_ERR_SMPFLD_UPDT_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPFLD_UPDT_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cache SampleInfo failed..
        /// </summary>
        internal static string IDS_ERR_SMPINFO_CACHE_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPINFO_CACHE_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Clear SampleInfo failed..
        /// </summary>
        internal static string IDS_ERR_SMPINFO_CLR_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPINFO_CLR_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Load Sample-Information failed..
        /// </summary>
        internal static string IDS_ERR_SMPINFO_LOAD_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPINFO_LOAD_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на GetSampleInfo failed..
        /// </summary>
        internal static string IDS_ERR_SMPINFO_RET_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPINFO_RET_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Save SampleInfo failed..
        /// </summary>
        internal static string IDS_ERR_SMPINFO_SV_FAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SMPINFO_SV_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Getting sample information failure..
        /// </summary>
        internal static string IDS_FAILED_GETSAMPLEINFO {
            get {
                return ResourceManager.GetString("IDS_FAILED_GETSAMPLEINFO", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Saving sample information failure..
        /// </summary>
        internal static string IDS_FAILED_SAVESAMPLEINFO {
            get {
                return ResourceManager.GetString("IDS_FAILED_SAVESAMPLEINFO", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на GetSampleInfo failed..
        /// </summary>
        internal static string IDS_GETSAMPLEINFO_FAILED {
            get {
                return ResourceManager.GetString("IDS_GETSAMPLEINFO_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Inj Vol (uL).
        /// </summary>
        internal static string IDS_INJVOL {
            get {
                return ResourceManager.GetString("IDS_INJVOL", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Instrument name.
        /// </summary>
        internal static string IDS_INSTRUMENTNAME {
            get {
                return ResourceManager.GetString("IDS_INSTRUMENTNAME", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid Argument..
        /// </summary>
        internal static string IDS_INVALID_ARGUMENT {
            get {
                return ResourceManager.GetString("IDS_INVALID_ARGUMENT", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid Worklist file ({0})..
        /// </summary>
        internal static string IDS_INVALID_WOKRLIST_FILE {
            get {
                return ResourceManager.GetString("IDS_INVALID_WOKRLIST_FILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Contents isn&apos;t a correct xml.
        /// </summary>
        internal static string IDS_INVALIDDATAFILE {
            get {
                return ResourceManager.GetString("IDS_INVALIDDATAFILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Xml file does not conform to the expected schema..
        /// </summary>
        internal static string IDS_INVALIDE_WORKLIST_SCHEMA {
            get {
                return ResourceManager.GetString("IDS_INVALIDE_WORKLIST_SCHEMA", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid process mode!.
        /// </summary>
        internal static string IDS_INVALIDPROCESSINGMODE {
            get {
                return ResourceManager.GetString("IDS_INVALIDPROCESSINGMODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Node is not of Element type!.
        /// </summary>
        internal static string IDS_INVALIDSAMPLEINFONODE {
            get {
                return ResourceManager.GetString("IDS_INVALIDSAMPLEINFONODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Level name.
        /// </summary>
        internal static string IDS_LEVELNAME {
            get {
                return ResourceManager.GetString("IDS_LEVELNAME", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Method.
        /// </summary>
        internal static string IDS_METHOD {
            get {
                return ResourceManager.GetString("IDS_METHOD", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Method Type.
        /// </summary>
        internal static string IDS_METHODTYPE {
            get {
                return ResourceManager.GetString("IDS_METHODTYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на File path is null..
        /// </summary>
        internal static string IDS_NULLFILEPATH {
            get {
                return ResourceManager.GetString("IDS_NULLFILEPATH", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Operator name.
        /// </summary>
        internal static string IDS_OPERATORNAME {
            get {
                return ResourceManager.GetString("IDS_OPERATORNAME", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Override Acq Method.
        /// </summary>
        internal static string IDS_OVERRIDEDAMETHOD {
            get {
                return ResourceManager.GetString("IDS_OVERRIDEDAMETHOD", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid path or filename..
        /// </summary>
        internal static string IDS_PATHNOTFOUND {
            get {
                return ResourceManager.GetString("IDS_PATHNOTFOUND", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Plate code.
        /// </summary>
        internal static string IDS_PLATECODE {
            get {
                return ResourceManager.GetString("IDS_PLATECODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Plate position.
        /// </summary>
        internal static string IDS_PLATEPOSITION {
            get {
                return ResourceManager.GetString("IDS_PLATEPOSITION", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rack code.
        /// </summary>
        internal static string IDS_RACKCODE {
            get {
                return ResourceManager.GetString("IDS_RACKCODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rack position.
        /// </summary>
        internal static string IDS_RACKPOSITION {
            get {
                return ResourceManager.GetString("IDS_RACKPOSITION", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Run completed flag.
        /// </summary>
        internal static string IDS_RUNCOMPLETEDFLAG {
            get {
                return ResourceManager.GetString("IDS_RUNCOMPLETEDFLAG", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample Information contents validation failed..
        /// </summary>
        internal static string IDS_SAMPLE_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("IDS_SAMPLE_VALIDATION_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample Group.
        /// </summary>
        internal static string IDS_SAMPLEGROUP {
            get {
                return ResourceManager.GetString("IDS_SAMPLEGROUP", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample ID.
        /// </summary>
        internal static string IDS_SAMPLEID {
            get {
                return ResourceManager.GetString("IDS_SAMPLEID", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на SampleInformation.
        /// </summary>
        internal static string IDS_SAMPLEINFORMATION {
            get {
                return ResourceManager.GetString("IDS_SAMPLEINFORMATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to update sample info because the sample is locked in sample runner screen..
        /// </summary>
        internal static string IDS_SAMPLELOCKED_RUNMODE {
            get {
                return ResourceManager.GetString("IDS_SAMPLELOCKED_RUNMODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample name.
        /// </summary>
        internal static string IDS_SAMPLENAME {
            get {
                return ResourceManager.GetString("IDS_SAMPLENAME", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample position.
        /// </summary>
        internal static string IDS_SAMPLEPOSITION {
            get {
                return ResourceManager.GetString("IDS_SAMPLEPOSITION", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sample type.
        /// </summary>
        internal static string IDS_SAMPLETYPE {
            get {
                return ResourceManager.GetString("IDS_SAMPLETYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Contents.xml schema validation failed..
        /// </summary>
        internal static string IDS_SCHEMA_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("IDS_SCHEMA_VALIDATION_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Worklist schema validation failed..
        /// </summary>
        internal static string IDS_WORKLIST_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("IDS_WORKLIST_VALIDATION_FAILED", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на WTVol (uL).
        /// </summary>
        internal static string IDS_WTVOL {
            get {
                return ResourceManager.GetString("IDS_WTVOL", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на File {0} schema version {1} is not compliant to NA Schema version. {2} is not supported..
        /// </summary>
        internal static string NA_Version_NonCompliance {
            get {
                return ResourceManager.GetString("NA_Version_NonCompliance", resourceCulture);
            }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to download 
        ///samplInfo.xml 
        ///file as it could not be found..
        /// </summary>
        internal static string SampleInfo_DownloadFailed_FilesetMissing {
            get {
                return ResourceManager.GetString("SampleInfo_DownloadFailed_FilesetMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to download 
        ///{0} 
        ///file due to the following error. 
        ///
        ///{1}.
        /// </summary>
        internal static string SampleInfoFile_DownloadFailed_ErrorMessage {
            get {
                return ResourceManager.GetString("SampleInfoFile_DownloadFailed_ErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to download 
        ///{0} file as the network is not available..
        /// </summary>
        internal static string SampleInfoFile_DownloadFailed_NetworkNotAvailable {
            get {
                return ResourceManager.GetString("SampleInfoFile_DownloadFailed_NetworkNotAvailable", resourceCulture);
            }
        }
    }
}
