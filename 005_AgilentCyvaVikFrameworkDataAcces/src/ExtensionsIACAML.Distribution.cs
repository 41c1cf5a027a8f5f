/*
 * Null-tolerant reads and in-place edits of the content sections of a document. Getters go through
 * Content, which yields null when the document, Doc or Content is missing, and then return either
 * the section's own collection or an empty sequence, never null. Add and Remove change those lists
 * in place, and Add creates any missing containers through EnsureContent. FindReferences walks an
 * object graph by reflection to collect the reference objects of one type for the
 * calibration-curve id and user-ref lookups.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Lookups and edits of the document sections that the distributed ACAML reader and writer split into
  /// per-injection parts and merge back. A missing section gives an empty sequence; Add creates it.
  /// </summary>
  public static partial class ExtensionsIACAML
  {
    public static IEnumerable<InjectionMeasDataType> GetInjectionMeasData(this IACAML acaml)
    {
      var injections = Content(acaml) == null ? null : Content(acaml).Injections;
      return injections == null || injections.MeasData == null ? Enumerable.Empty<InjectionMeasDataType>() : injections.MeasData;
    }

    /// <summary>
    /// This returns the live Results list, not a copy. Add and Remove on the same document change
    /// what an open enumeration sees, and a List changed mid-enumeration throws
    /// InvalidOperationException.
    /// </summary>
    public static IEnumerable<InjectionResultType> GetInjectionResults(this IACAML acaml)
    {
      var injections = Content(acaml) == null ? null : Content(acaml).Injections;
      return injections == null || injections.Results == null ? Enumerable.Empty<InjectionResultType>() : injections.Results;
    }

    public static IEnumerable<InstrumentType> GetInstruments(this IACAML acaml)
    {
      var resources = Content(acaml) == null ? null : Content(acaml).Resources;
      return resources == null || resources.Instruments == null ? Enumerable.Empty<InstrumentType>() : resources.Instruments;
    }

    public static IEnumerable<SeparationMediumType> GetSeparationMedia(this IACAML acaml)
    {
      var resources = Content(acaml) == null ? null : Content(acaml).Resources;
      return resources == null || resources.SeparationMedia == null ? Enumerable.Empty<SeparationMediumType>() : resources.SeparationMedia;
    }

    /// <summary>
    /// The ids are copied into a set once, and a null id list means none. The curves are filtered
    /// lazily, so the result reflects the curve list at enumeration time, and a curve matches on Id
    /// alone, whatever its version.
    /// </summary>
    public static IEnumerable<CalibrationCurveType> GetCalibrationCurves(this IACAML acaml, IEnumerable<string> calibrationCurveIds)
    {
      var ids = new HashSet<string>(calibrationCurveIds ?? Enumerable.Empty<string>());
      var resources = Content(acaml) == null ? null : Content(acaml).Resources;
      return resources == null || resources.CalibrationCurves == null
        ? Enumerable.Empty<CalibrationCurveType>()
        : resources.CalibrationCurves.Where(c => c != null && ids.Contains(c.Id));
    }

    public static IEnumerable<MethodType> GetMethods(this IACAML acaml)
    {
      return Content(acaml) == null || Content(acaml).Methods == null ? Enumerable.Empty<MethodType>() : Content(acaml).Methods;
    }

    /// <summary>
    /// Each user ref must be non-null, since its Id is read to build the set. A null ref sequence
    /// selects no users.
    /// </summary>
    public static IEnumerable<UserType> GetUsers(this IACAML acaml, IEnumerable<UserRefType> userRefs)
    {
      var ids = new HashSet<string>((userRefs ?? Enumerable.Empty<UserRefType>()).Select(r => r.Id));
      return Content(acaml) == null || Content(acaml).Users == null ? Enumerable.Empty<UserType>() : Content(acaml).Users.Where(u => u != null && ids.Contains(u.Id));
    }

    public static IEnumerable<SampleSetupContextType> GetSampleSetupContexts(this IACAML acaml)
    {
      var contexts = Content(acaml) == null ? null : Content(acaml).SampleContexts;
      return contexts == null || contexts.Setups == null ? Enumerable.Empty<SampleSetupContextType>() : contexts.Setups;
    }

    public static IEnumerable<SampleMeasDataContextType> GetSampleMeasDataContexts(this IACAML acaml)
    {
      var contexts = Content(acaml) == null ? null : Content(acaml).SampleContexts;
      return contexts == null || contexts.MeasData == null ? Enumerable.Empty<SampleMeasDataContextType>() : contexts.MeasData;
    }

    public static IEnumerable<SampleSetupType> GetSampleSetups(this IACAML acaml)
    {
      var samples = Content(acaml) == null ? null : Content(acaml).Samples;
      return samples == null || samples.Setups == null ? Enumerable.Empty<SampleSetupType>() : samples.Setups;
    }

    public static IEnumerable<SampleMeasDataType> GetSampleMeasData(this IACAML acaml)
    {
      var samples = Content(acaml) == null ? null : Content(acaml).Samples;
      return samples == null || samples.MeasData == null ? Enumerable.Empty<SampleMeasDataType>() : samples.MeasData;
    }

    /// <summary>The injections whose results are kept in their own ACAML part: (injection measurement data id, part path).</summary>
    public static IEnumerable<Tuple<Guid, string>> GetReferencedInjections(this IACAML acaml)
    {
      // Only measurement data with a non-empty ExternalResultPath counts. The filter runs lazily
      // over the collection fetched at call time.
      return acaml.GetInjectionMeasData()
        .Where(m => m != null && !string.IsNullOrEmpty(m.ExternalResultPath))
        .Select(m => Tuple.Create(m.GetGuid(), m.ExternalResultPath));
    }

    /// <summary>The path of the ACAML part that holds <paramref name="injectionResult"/>, from its injection measurement data.</summary>
    public static string GetExternalResultPath(this IACAML acaml, InjectionResultType injectionResult)
    {
      if (injectionResult == null || injectionResult.InjectionMeasData_ID == null)
        return null;
      // This matches on Id alone, ignoring the reference's version, and the first matching entry
      // wins.
      var measData = acaml.GetInjectionMeasData().FirstOrDefault(m => m != null && m.Id == injectionResult.InjectionMeasData_ID.Id);
      return measData == null ? null : measData.ExternalResultPath;
    }

    /// <summary>The data analysis method of <paramref name="injectionResult"/>.</summary>
    public static MethodType GetMethod(this IACAML acaml, InjectionResultType injectionResult)
    {
      if (injectionResult == null || injectionResult.DAParam == null || injectionResult.DAParam.Method_ID == null)
        return null;
      var methodRef = injectionResult.DAParam.Method_ID;
      // This prefers the method with both the referenced Id and version. Failing that, it takes
      // the first method with the same Id in list order: a ref to version 3, when only versions 2
      // and 4 exist, returns whichever of those is listed first.
      return acaml.GetMethods().FirstOrDefault(m => m != null && m.Id == methodRef.Id && m.Ver == methodRef.Ver)
        ?? acaml.GetMethods().FirstOrDefault(m => m != null && m.Id == methodRef.Id);
    }

    public static MethodConfigurationRefType GetMethodConfigurationRef(this IACAML acaml, MethodType method)
    {
      return method == null || method.MethodConfigurationLink == null ? null : method.MethodConfigurationLink.Item as MethodConfigurationRefType;
    }

    public static MethodConfigurationType GetMethodConfiguration(this IACAML acaml, MethodConfigurationRefType methodConfigurationRef)
    {
      if (methodConfigurationRef == null || Content(acaml) == null || Content(acaml).MethodConfigurations == null)
        return null;
      // The lookup is by Id only, so among several versions of a configuration the first in the
      // list is returned.
      return Content(acaml).MethodConfigurations.FirstOrDefault(c => c != null && c.Id == methodConfigurationRef.Id);
    }

    public static void Add(this IACAML acaml, IEnumerable<InjectionResultType> injectionResults)
    {
      // Unlike Content, EnsureContent needs acaml and acaml.Doc to be non-null. The
      // injectionResults argument must not be null either.
      var content = EnsureContent(acaml);
      content.Injections = content.Injections ?? new InjectionsType();
      content.Injections.Results = content.Injections.Results ?? new List<InjectionResultType>();
      // ToList fixes the batch before AddRange, so every item is checked against the list as it
      // was. Items already present by the element type's Equals are skipped, while an item
      // repeated within the batch is added each time. Null entries are dropped.
      content.Injections.Results.AddRange(injectionResults.Where(r => r != null && !content.Injections.Results.Contains(r)).ToList());
    }

    public static void Add(this IACAML acaml, IEnumerable<MethodType> methods)
    {
      var content = EnsureContent(acaml);
      content.Methods = content.Methods ?? new List<MethodType>();
      content.Methods.AddRange(methods.Where(m => m != null && !content.Methods.Contains(m)).ToList());
    }

    public static void Add(this IACAML acaml, IEnumerable<MethodConfigurationType> methodConfigurations)
    {
      var content = EnsureContent(acaml);
      content.MethodConfigurations = content.MethodConfigurations ?? new List<MethodConfigurationType>();
      content.MethodConfigurations.AddRange(methodConfigurations.Where(m => m != null && !content.MethodConfigurations.Contains(m)).ToList());
    }

    public static void Add(this IACAML acaml, IEnumerable<CalibrationCurveType> calibrationCurves)
    {
      var content = EnsureContent(acaml);
      content.Resources = content.Resources ?? new ResourcesType();
      content.Resources.CalibrationCurves = content.Resources.CalibrationCurves ?? new List<CalibrationCurveType>();
      content.Resources.CalibrationCurves.AddRange(calibrationCurves.Where(c => c != null && !content.Resources.CalibrationCurves.Contains(c)).ToList());
    }

    public static void Add(this IACAML acaml, IEnumerable<UserType> users)
    {
      var content = EnsureContent(acaml);
      content.Users = content.Users ?? new List<UserType>();
      content.Users.AddRange(users.Where(u => u != null && !content.Users.Contains(u)).ToList());
    }

    public static void Remove(this IACAML acaml, IEnumerable<InjectionResultType> injectionResults)
    {
      var injections = Content(acaml) == null ? null : Content(acaml).Injections;
      if (injections != null && injections.Results != null)
        RemoveAll(injections.Results, injectionResults);
    }

    public static void Remove(this IACAML acaml, IEnumerable<MethodType> methods)
    {
      // This does nothing when there is no content or no method list, and nothing is created,
      // unlike Add.
      if (Content(acaml) != null && Content(acaml).Methods != null)
        RemoveAll(Content(acaml).Methods, methods);
    }

    public static void Remove(this IACAML acaml, IEnumerable<MethodConfigurationType> methodConfigurations)
    {
      if (Content(acaml) != null && Content(acaml).MethodConfigurations != null)
        RemoveAll(Content(acaml).MethodConfigurations, methodConfigurations);
    }

    public static void Remove(this IACAML acaml, IEnumerable<CalibrationCurveType> calibrationCurves)
    {
      var resources = Content(acaml) == null ? null : Content(acaml).Resources;
      if (resources != null && resources.CalibrationCurves != null)
        RemoveAll(resources.CalibrationCurves, calibrationCurves);
    }

    /// <summary>Identity of a versioned object across documents: id and version.</summary>
    public static string Key(this IVersionedObjectBaseType versionedObject)
    {
      // The version is formatted with the invariant culture so the key does not vary with the
      // thread culture: Id "abc" with version 2 gives "abc#2".
      return versionedObject.Id + "#" + versionedObject.Ver.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>Identity of a method configuration across documents: id and version.</summary>
    public static string Key(this IMethodConfigurationType methodConfiguration)
    {
      return methodConfiguration.Id + "#" + methodConfiguration.Ver.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>The ids of the calibration curves that <paramref name="injectionResult"/> refers to.</summary>
    public static IEnumerable<string> GetCalibrationCurveIds(this InjectionResultType injectionResult)
    {
      // This collects calibration curve references anywhere below the result and drops null and
      // duplicate ids, so the output suits GetCalibrationCurves.
      return FindReferences<CalibrationCurveRefType>(injectionResult).Select(r => r.Id).Where(id => id != null).Distinct();
    }

    /// <summary>The user references found anywhere below <paramref name="root"/>.</summary>
    public static IEnumerable<UserRefType> GetAllUserRefs(this IObjectRoot root)
    {
      return FindReferences<UserRefType>(root);
    }

    private static DocContentType Content(IACAML acaml)
    {
      // A null document or Doc gives null, which the getters and Remove turn into an empty result
      // or a no-op.
      return acaml == null || acaml.Doc == null ? null : acaml.Doc.Content;
    }

    private static DocContentType EnsureContent(IACAML acaml)
    {
      if (acaml.Doc.Content == null)
        acaml.Doc.Content = new DocContentType();
      return acaml.Doc.Content;
    }

    /// <summary>
    /// The items are copied first, so a live list from this class, such as GetMethods(), can be
    /// passed to remove from itself. Each item removes only its first equal occurrence, and items
    /// that are not present are ignored.
    /// </summary>
    private static void RemoveAll<T>(List<T> list, IEnumerable<T> items) where T : class
    {
      foreach (var item in items.ToList())
        list.Remove(item);
    }

    /// <summary>
    /// This is a depth-first walk with an explicit stack. The visited set uses reference identity,
    /// so shared or cyclic objects are walked once, while distinct objects that compare equal are
    /// each walked. The root itself is tested against T, and a match is still walked further.
    /// Results come in stack order, not document order.
    /// </summary>
    private static List<T> FindReferences<T>(object root) where T : class
    {
      var found = new List<T>();
      var visited = new HashSet<object>(ReferenceEqualityComparer.Instance);
      var pending = new Stack<object>();
      if (root != null)
        pending.Push(root);
      while (pending.Count > 0)
      {
        var current = pending.Pop();
        if (!visited.Add(current))
          continue;
        var match = current as T;
        if (match != null)
          found.Add(match);
        var list = current as IEnumerable;
        // Non-string collections are expanded into their model-type elements only, and their own
        // properties are not read. Strings are enumerable but stay leaves.
        if (list != null && !(current is string))
        {
          foreach (var element in list)
            if (element != null && IsModelType(element.GetType()))
              pending.Push(element);
          continue;
        }
        foreach (var property in current.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
          if (property.GetIndexParameters().Length > 0 || !property.CanRead)
            continue;
          var type = property.PropertyType;
          // A property is followed only if its declared type comes from a model assembly or is a
          // non-string collection.
          if (!IsModelType(type) && !(typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string)))
            continue;
          var value = property.GetValue(current, null);
          if (value != null)
            pending.Push(value);
        }
      }
      return found;
    }

    private static bool IsModelType(Type type)
    {
      var assembly = type.Assembly;
      // Model types are those defined in the assembly of IACAML or of IObjectRoot. Any other type,
      // including framework types, ends the walk at that point.
      return assembly == typeof(IACAML).Assembly || assembly == typeof(IObjectRoot).Assembly;
    }

    /// <summary>
    /// This compares by identity and hashes with RuntimeHelpers.GetHashCode, ignoring any
    /// overridden Equals or GetHashCode. The new modifier hides the static object.Equals(object,
    /// object).
    /// </summary>
    private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
      internal static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

      public new bool Equals(object x, object y)
      {
        return ReferenceEquals(x, y);
      }

      public int GetHashCode(object obj)
      {
        return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
      }
    }
  }
}
