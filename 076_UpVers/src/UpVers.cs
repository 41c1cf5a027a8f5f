using System;
using System.Xml;
using System.IO;

namespace UpVers
{
	 class UpVers
	 {
		  const int DO_UPDATE=0;
		  const int DO_REMOVE=1;

		  //
		  // use: UpVers  <action> <input.xml>  <output.xml>
		  //      where   
		  //                  <action> == UPDATE | REMOVE
		  //                  <input.xml> is input file     example vercmdMHGCMSAcq.xml
		  //                  <output.xml> is file to update  example versioncommand.xml
		  //

		  static int DoIt(int action, string vcSource, string vcTarget)
		  {
				XmlDocument xmlSource, xmlTarget;
				string xpath;
				XmlNode sourceRange, targetRange;

				// A missing target gets a verbatim copy of the source for UPDATE and exits
				// 0 without parsing either file; for REMOVE there is nothing to remove.
				if(!File.Exists(vcTarget))
				{
					 if(DO_REMOVE == action)
					 {
						  Console.WriteLine("UpVers successful operation");
						  return 0;
					 }
					 File.Copy(vcSource, vcTarget);
					 Console.WriteLine("UpVers successful copy");
					 return 0;
				}
				//
				// Copy node on $source to $target
				//
				try
				{
					 xmlSource = new XmlDocument();
					 // With no resolver, Load does not fetch external DTDs or entities.
					 xmlSource.XmlResolver = null;
					 xmlSource.Load(vcSource);
				} catch {
					 Console.WriteLine(string.Format("Could not load source .XML file '{0}'", vcSource));
					 return 10;
				}
				try
				{
					 xmlTarget = new XmlDocument();
					 xmlTarget.XmlResolver = null;
					 xmlTarget.Load(vcTarget);
				} catch {
					 Console.WriteLine(string.Format("Could not load target .XML file '{0}'", vcTarget));
					 return 11;
				}
				try {
					 xpath = string.Format(".//versionedapps/versioncommand[@app='{0}']", "GCMS");
					 sourceRange = xmlSource.SelectSingleNode(xpath);
					 targetRange = xmlTarget.SelectSingleNode(xpath);
					 if(null == sourceRange)
					 {
						  Console.WriteLine(string.Format("Source .XML file '{0}' has no GCMS versioncommand element", vcSource));
						  return 10;
					 }
					 if(null == targetRange)
					 {
						  Console.WriteLine(string.Format("Target .XML file '{0}' has no GCMS versioncommand element", vcTarget));
						  return 11;
					 }
					 // Only products under the GCMS versioncommand element are merged, each
					 // matched to the target by its name attribute.
					 foreach(XmlNode sourceChild in sourceRange.ChildNodes)
					 {
						  //
						  // Get source node attributes
						  //
						  XmlAttributeCollection sourceAttribs = sourceChild.Attributes;
						  XmlNode sourceNameAttrib = (null == sourceAttribs) ? null : sourceAttribs.GetNamedItem("name");
						  if(null == sourceNameAttrib)
						  {
								continue;
						  }
						  string sourceName = sourceNameAttrib.InnerText;

						  //
						  // Find the node to update in the target tree
						  //
						  XmlNode targetChild = targetRange.SelectSingleNode(string.Format("product[@name='{0}']", sourceName));
						  if(DO_UPDATE == action)
						  {
								if(null != targetChild)
								{
									 // This replaces only the children of the target product and
									 // keeps its own attributes.
									 targetChild.InnerXml = sourceChild.InnerXml;
								} else {
									 //
									 // Node NOT found so it must be ADDED to target xml document
									 //
									 XmlNode newNode = xmlTarget.ImportNode(sourceChild, true);
									 targetRange.AppendChild(newNode);
								}
						  } else {
								//
								// Doing REMOVE so remove the target node as difined by source node
								//
								if(null != targetChild)
								{
									 targetRange.RemoveChild(targetChild);
								}
						  }
					 }
					 //
					 // Save updated target document
					 //
					 xmlTarget.Save(vcTarget);
				} catch(XmlException)
				{
					 Console.WriteLine("Could not write target .XML file '{0}'", vcTarget);
					 return 12;
				}
				Console.WriteLine("UpVers successful operation");
				return 0;
		  }
		  static void Usage()
		  {
				Console.WriteLine("");
				Console.WriteLine("usage: UpVers  <action>  <input.xml>  <output.xml>");
				Console.WriteLine("");
				Console.WriteLine("    Where:     <action>     = UPDATE | REMOVE");
				Console.WriteLine("               <input.xml>  is the input file.                     Example:  vercmdMHGCMSAcq.xml");
				Console.WriteLine("               <output.xml> is the file to update or remove from.  Example:  versioncommand.xml");
				Console.WriteLine("");
		  }

		  /// <summary>
		  /// Exit codes are 0 for success, 1 for a wrong argument count, 2 for an unknown action,
		  /// and 10–12 from DoIt.
		  /// </summary>
		  static int Main(string [] args)
		  {
				int action;

				if(3 != args.Length)
				{
					 Console.WriteLine("\nIncorrect number of arguments");
					 Usage();
					 return 1;
				}
				// The action is matched case-insensitively.
				if("UPDATE" == args[0].ToUpper())
				{
					 action = DO_UPDATE;
				} else if("REMOVE" == args[0].ToUpper()) {
					 action = DO_REMOVE;
				} else {
					 Console.WriteLine("\nUnrecognized first agument");
					 Usage();
					 return 2;
				}
				return DoIt(action, args[1], args[2]);
		  }
	 }
}
