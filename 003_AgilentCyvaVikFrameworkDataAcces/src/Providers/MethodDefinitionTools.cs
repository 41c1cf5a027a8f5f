/*
 * Sets or clears the Method_ID reference of a parameter and keeps the caller's document index in
 * step. Linking drops any earlier Method_ID from the dependency list, stores a new reference
 * carrying the method's Id and registers it with the parameter as owner. Unlinking drops the
 * reference from the list and sets it to null, and does nothing when no method is linked.
 */
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    internal static class MethodDefinitionTools
    {
        internal static void LinkMethodToParam(
            INonIdentParamBaseType nonIdentParamBase, IMethodType methodDefinition, AcamlDocumentIndex documentIndex)
        {
            nonIdentParamBase = ParamValidator.CheckNotNull(nonIdentParamBase, "nonIdentParamBase");
            methodDefinition = ParamValidator.CheckNotNull(methodDefinition, "methodDefinition");

            if (nonIdentParamBase.Method_ID != null)
            {
                documentIndex.RemoveFromDependencyList(nonIdentParamBase.Method_ID);
            }

            // A new MethodRefType is created on each link, so the removed and the added index
            // entries are different objects.
            nonIdentParamBase.Method_ID = new MethodRefType { Id = methodDefinition.Id };
            documentIndex.Add(
                nonIdentParamBase.Method_ID,
                nonIdentParamBase,
                nonIdentParamBase.GetType().GetProperty("Method_ID"),
                false);
        }

        internal static void UnlinkMethodFromParam(INonIdentParamBaseType nonIdentParamBase, AcamlDocumentIndex documentIndex)
        {
            nonIdentParamBase = ParamValidator.CheckNotNull(nonIdentParamBase, "nonIdentParamBase");
            if (nonIdentParamBase.Method_ID == null)
            {
                return;
            }
            documentIndex.RemoveFromDependencyList(nonIdentParamBase.Method_ID);
            nonIdentParamBase.Method_ID = null;
        }
    }
}
