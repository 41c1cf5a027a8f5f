/*
 * Stands in for the compliance service using plain local files. A RealProxy hands out a
 * transparent proxy for ICompliance, and every call made on it comes back through Invoke. Invoke
 * passes the method and its arguments to Answer and wraps the result, or the thrown exception, in
 * a ReturnMessage. Service accessors return that same proxy, so one object serves every
 * sub-service, and CanCastTo lets it be cast to any interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace QuantApp.Tests
{
    /// <summary>
    /// Test helper: an ICompliance over plain local files, used until the local provider (066 ComplianceLocal) builds
    /// (it waits for the Quant UI, 068). Every service is one proxy that answers the members the batch jobs call;
    /// any other member returns its default. Commands named in Refused are refused by the permission check.
    /// </summary>
    public sealed class LocalFilesCompliance : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// Names of commands whose CheckPreCommandCondition call throws CommandPermissionException.
        /// A test fills this set before running a command. The set uses the default string
        /// comparer, so names match case-sensitively.
        /// </summary>
        public readonly HashSet<string> Refused = new HashSet<string>();

        public LocalFilesCompliance() : base(typeof(ICompliance)) { }

        public ICompliance Compliance { get { return (ICompliance)GetTransparentProxy(); } }

        string IRemotingTypeInfo.TypeName { get; set; }

        /// <summary>
        /// Accepting every interface lets Answer's one proxy be cast to the storage, stream,
        /// batch-file and permission services. Class types are refused.
        /// </summary>
        bool IRemotingTypeInfo.CanCastTo(Type fromType, object o) { return fromType.IsInterface; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object result;
            try
            {
                result = Answer(method, call.Args);
            }
            catch (Exception ex)
            {
                // The exception travels back in the return message, so the caller sees it thrown
                // from its own call, as happens with a refused permission.
                return new ReturnMessage(ex, call);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private object Answer(MethodInfo method, object[] a)
        {
            // Property getters arrive as get_X methods. Stripping the prefix lets a property and a
            // method of the same name share one case below.
            string name = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name;
            switch (name)
            {
                case "DataStorage": case "StreamProvider": case "BatchFileService": case "CommandPermission":
                case "Impersonate": case "OpenSampleStreamProvider":
                    return GetTransparentProxy();
                case "Name": return ComplianceFactory.ComplianceName_Local;
                case "UserName": return Environment.UserName;
                // Accepts either a single string[] argument, which is how a params call passes it,
                // or separate arguments that are each cast to string.
                case "Combine": return Path.Combine(a.Length == 1 && a[0] is string[] ? (string[])a[0] : Array.ConvertAll(a, x => (string)x));
                case "FileExists": return File.Exists((string)a[0]);
                case "FolderExists": return Directory.Exists((string)a[0]);
                case "GetFileName": return Path.GetFileName((string)a[0]);
                case "GetFolderPathName": return Path.GetDirectoryName((string)a[0]);
                case "GetFiles": return Directory.GetFiles((string)a[0], a.Length > 1 ? (string)a[1] : "*");
                case "GetFolders": return Directory.GetDirectories((string)a[0], a.Length > 1 ? (string)a[1] : "*");
                case "CreateFolder": Directory.CreateDirectory((string)a[0]); return null;
                case "DeleteFile": File.Delete((string)a[0]); return null;
                case "Open": return new FileStream((string)a[0], (FileMode)a[1], (FileAccess)a[2], (FileShare)a[3]);
                case "PathSeparator": return Path.DirectorySeparatorChar;
                case "IsLocalFileStorage": return true;
                case "InitialRevisionNumber": return "1";
                case "TranslateToLocalPath": return a[0];
                case "BatchFileExists": return File.Exists(Path.Combine((string)a[0], (string)a[1]));
                case "GetBatchFilePath": return Path.Combine((string)a[0], (string)a[1]);
                case "TranslateBatchToLocalPath": case "TranslateMethodToLocalPath": return a[0];
                case "MethodExists": return Directory.Exists((string)a[0]) || File.Exists((string)a[0]);
                case "CheckPreCommandCondition":
                    var cmd = a[0] as IComplianceCommand;
                    if (cmd != null && Refused.Contains(cmd.Name))
                        throw new CommandPermissionException("Permission refused: " + cmd.Name);
                    return null;
            }
            // Any member not listed above ends up here. A value-type return gets its default, such
            // as false or 0. A reference-type or void return gets null.
            Type rt = method.ReturnType;
            return rt != typeof(void) && rt.IsValueType ? Activator.CreateInstance(rt) : null;
        }
    }
}
