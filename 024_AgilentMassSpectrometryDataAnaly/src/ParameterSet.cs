using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;

using System.Threading;
using System.Diagnostics;


namespace Agilent.MassSpectrometry.DataAnalysis
  {
  #region ParameterSet class

  /// <summary>
  /// The base class for all parameter sets. A parameter set consists of a 
  /// list of parameters that define a complete analysis.
  /// </summary>
  /// This class is abstract and cannot be instantiated directly. Derived classes add some 
  /// setting like a usage key. There can be multiple parameter sets for one usage depending on 
  /// the context (instrument metho, generic data processing, ...). The parameters for a given
  /// analysis can be collected in single ParameterSet by using derived classes like
  /// <see cref="MethodParameters"/> or <see cref="DPParameters"/>.
  /// 
  /// Copy/Assigment semantics: Implemented by cloning only.
  /// Moving copy not supported.
  ///
  /// Equality semantics: Instance and value.
  ///
  /// Thread Safety: None (implicit Read threadsafe only).
  [Serializable]
  public abstract class ParameterSet : Parameter, IParameterSet
    {
    private static TraceSwitch ts = new TraceSwitch("CoreBase", "Core base classes Debugging");

    /// <summary>
    /// Iterator class for ParameterSet.
    /// </summary>
    /// 
    /// <see cref="ParameterSet"/>
    // Allow restricted compatibility with BaseCore.ParameterSet interface,
    // but do not be fully binary compatible.
    [Serializable]
    public class ParameterSetIterator : IEnumerator
      {
      private readonly int m_version;
      private ParameterSet m_parameterSet;
      private Dictionary<string, IParameter>.Enumerator m_enumerator;

      /// <summary>
      /// Initializes a new instance of the ParameterSetIterator class.
      /// </summary>
      /// 
      /// <param name="parameterSet">
      /// The parameter set to iterate
      /// </param>
      public ParameterSetIterator(ParameterSet parameterSet)
        {
        m_parameterSet = parameterSet;
        m_enumerator = parameterSet.m_parameters.GetEnumerator();
        }

      /// <summary>
      /// Move enumerator to next element.
      /// </summary>
      /// 
      /// <returns>
      /// Whether there is a next element or not.
      /// </returns>
      public bool MoveNext()
        {
        return m_enumerator.MoveNext();
        }

      /// <summary>
      /// Gets the current element.
      /// </summary>
      /// 
      /// <value>The current element of type <see cref="IParameter"/>.</value>
      public IParameter Current
        {
        get
          {
          return m_enumerator.Current.Value.Clone();
          }
        }

      /// <summary>
      /// Hidden implementation of IEnumerator Current.
      /// </summary>
      object IEnumerator.Current
        {
        get
          {
          return this.Current;
          }
        }

      /// <summary>
      /// Reset iterator to default.
      /// </summary>
      public void Reset()
        {
        m_enumerator = m_parameterSet.m_parameters.GetEnumerator();
        }
      }

    /// <summary>
    /// The current version of the parameter set.
    /// </summary>
    private readonly int m_version;

    /// <summary>
    /// The list of parameters as dictionary keyed preferably by the usage key.
    /// </summary>
    /// 
    /// A dictionary is use to ensure that parameter lookup in parameter sets
    /// in O(1), e.g. independent of the number of parameters.
    /// 
    /// Use the dictionary indexer to access parameters.
    private Dictionary<string, IParameter> m_parameters;

    /// <summary>
    /// Gets the number of parameters.
    /// </summary>
    public int Count
      {
      get
        {
        return m_parameters.Count;
        }
      }

    /// <summary>
    /// Gets the paramater for the given key.
    /// </summary>
    public IParameter this[string key]
      {
      get
        {
        lock(this)
          {
          return VGetParameter(key);
          }
        }
      }

    /// <summary>
    /// The event indicating parameters being removed, added or exchanged.
    /// </summary>
    [field: NonSerialized]
    public event ParameterChangedEventHandler ParameterChangedEvent;

    /// <summary>
    /// Initializes a new instance of the ParameterSet class.
    /// </summary>
    /// 
    /// Ensures that the derived class gets a valid (empty) parameter set.
    protected ParameterSet()
      : base()
      {
      m_usageKey = string.Empty;
      m_parameters = new Dictionary<string, IParameter>();
      }

    /// <summary>
    /// Initializes a new instance of the ParameterSet class
    /// as copy of another.
    /// </summary>
    /// <param name="source">
    /// The ParameterSet object from which attributes are to be copied.
    /// </param>
    protected ParameterSet(IParameterSet source)
      {
      VCopyFrom(source, true);
      }

    /// <summary>
    /// Create a new parameter set from the given XmlReader.
    /// </summary>
    /// 
    /// <param name="reader">
    /// An <see cref="XmlReader"/> pointing to the XML representation.
    /// </param>
    public static IParameterSet CreateParameterSet(XmlReader reader)
      {
      IParameterSet ps = null;
      // The reader state should be
      // initial (ReadState.Initial), in
      // which case call Read to move to
      // the first node, or on a node.
      if (reader.ReadState == ReadState.Initial)
        reader.Read();

      string assemblyName = reader.GetAttribute("assembly");
      string className = reader.GetAttribute("class");

      ps = InstantiateParameterSet(className, assemblyName);
      if (ps != null)
        {
        XmlReader engineReader = reader.ReadSubtree();

        ps.ReadXml(engineReader);
        }

      reader.Close();

      return ps;
      }

    /// <summary>
    /// Instantiates an IParameterSet object by class and assembly.
    /// This method does neither load any files from disk nor does it read the object state.
    /// </summary>
    public static IParameterSet InstantiateParameterSet(string psClass, string psAssembly)
      {
      IParameterSet ps = null;
      Type assemblyType = null;

      string assemblyKey = null;

      foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
        assemblyKey = assembly.FullName;
        Type candidate = assembly.GetType(psClass);
        if (IsParameterSetType(candidate))
          {
          assemblyType = candidate;
          break;
          }
        }

      if (assemblyType == null && psAssembly != null && psAssembly.Length > 0)
        {
        // Only the file name counts: the library is taken from the program folder.
        Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.GetFileName(psAssembly)));
        Type candidate = assembly.GetType(psClass);
        if (IsParameterSetType(candidate))
          assemblyType = candidate;
        }

      if (assemblyType != null)
        ps = (IParameterSet)Activator.CreateInstance(assemblyType);
      else
        {
        string format = Resources.Could_Not_Instantiate;
        throw new ArgumentException(
          string.Format(CultureInfo.CurrentUICulture, format, psClass)
          );
        }

      return ps;
      }

    private static bool IsParameterSetType(Type type)
      {
      return type != null &&
        type.IsClass &&
        !type.IsAbstract &&
        typeof(IParameterSet).IsAssignableFrom(type);
      }

    /// <summary>
    /// See if the ParameterSet is equal to another parameter set.
    /// </summary>
    /// 
    /// <param name="other">The ParameterSet to compare against.</param>
    /// 
    /// <returns>True if equal, otherwise false if unequal.</returns>
    public virtual bool Equals(IParameterSet other)
      {
      return PSetEquals(other);
      }

    private bool PSetEquals(IParameterSet other)
      {
      lock(this)
        {
        if (other == null)
          return false;

        if (this == other)
          return true;

        if (GetType() != other.GetType() || 
          m_usageKey != other.UsageKey || 
          m_parameters.Count != other.Count)
          return false;

        foreach (KeyValuePair<string, IParameter> pair in m_parameters)
          {
          IParameter myParam = pair.Value;
          IParameter otherParam = other[pair.Key];
          if (otherParam == null)
            return false;

          if (!myParam.Equals(otherParam))
            return false;

          }

        return true;
        }
      }


    /// <summary>
    /// Check if a specific key is already contained in the parameter set.
    /// </summary>
    /// <param name="key">Key as string</param>/// 
    public bool ContainsKey(string key)
      {
      return m_parameters.ContainsKey(key);
      }

    /// <summary>
    /// Copy from.
    /// </summary>
    /// 
    /// <param name="source">The source.</param>
    /// <param name="fireChangedEvent">A bool to understand wheter to fire the changed event or not</param>
    protected virtual void VCopyFrom(IParameterSet source, bool fireChangedEvent)
      {
      lock (this)
        {
        base.CopyFrom(source);

        if (this.GetType() != source.GetType())
          throw new ArgumentException(
            "Cannot copy a derived ParameterSet object " +
            "of a different derived type."
            );

        if (m_parameters == null)
          m_parameters = new Dictionary<string, IParameter>();

        ClearParameters();

        foreach (IParameter param in source)
          AddParameter(param.UsageKey, param.Clone());


        m_usageKey = source.UsageKey;

        if (fireChangedEvent)
          RaiseValueChangeEvent();

        }
      }


    /// <summary>
    /// Clear the parameter list.
    /// </summary>
    protected void ClearParameters()
      {
      foreach (KeyValuePair<string, IParameter> pair in m_parameters)
        pair.Value.ValueChangedEvent -= new ValueChangeEventHandler(OnValueChangeEvent);
      m_parameters.Clear();
      }


    /// <summary>
    /// Remove a parameter with the given key from the list of parameters.
    /// </summary>
    /// 
    /// <param name="key">The key of the parameter to remove.</param>
    protected void RemoveParameter( string key )
      {
      if (ContainsKey(key))
        m_parameters[key].ValueChangedEvent -= new ValueChangeEventHandler(OnValueChangeEvent);
      m_parameters.Remove( key );
      }


    /// <summary>
    /// Set the parameter with the provided key in the parameter set.
    /// </summary>
    /// 
    /// If a product is not supported, or the behaviour must not be default, this method must be overridden by a 
    /// product-specific implementation.
    /// 
    /// <param name="key">The unique key referencing the parameter.</param>
    /// <param name="value">The new parameter.</param>
    protected void SetParameter( string key, IParameter value )
      {
      lock (this)
        {
        try
          {
          if (m_parameters.ContainsKey( key ))
            {
            RemoveParameter(key);
            AddParameter(key, value.Clone());
            }
          else
            {
            value.UsageKey = key;
            AddParameter(key, value.Clone());
            }
          // ArgumentException XOR NullReferenceException
          }
        catch
          {
          }
        }
      }


    /// <summary>
    /// Creates a new parameter of the right type using the passed internal ID;
    /// returns null if the internal ID is not recognized.
    /// </summary>
    protected virtual IParameter NewParameterForID(string internalID)
      {
      return null;
      }

    /// <summary>
    /// Gets a parameter from the set with the specified internal key.
    /// </summary>
    /// <param name="internalKey">The internal key from the enumerator to obtain the parameter.</param>
    public IParameter GetParameter(string internalKey)
      {
      if (m_parameters.ContainsKey(internalKey))
        return m_parameters[internalKey];
      else
        return null;
      }


    #region Xml serialization

    /// <summary>
    /// Write out the XML for this object
    /// </summary>
    /// 
    /// <param name="writer">
    /// An <see cref="System.Xml.XmlWriter"/> to write to. 
    /// </param> 
    public override void WriteXml( XmlWriter writer )
      {
      writer.WriteStartElement( "ParameterSet" );
      writer.WriteAttributeString( "usagekey", m_usageKey );
      writer.WriteAttributeString( "displayName", m_displayName );
      writer.WriteAttributeString( "assembly", "" );
      writer.WriteAttributeString( "class", GetType().ToString() ); // Use volatile type

      writer.WriteStartElement( "Parameters" );
      foreach (KeyValuePair<string, IParameter> pair in m_parameters)
        pair.Value.WriteXml( writer );
      writer.WriteEndElement();

      WriteSubClassXml( writer );

      writer.WriteEndElement();
      }

    /// <summary>
    /// Reads in a ParameterSet from the given XmlReader
    /// <para>The default implementation ignores all errors except for XmlExceptions (inclduing file format errors)
    /// which are passed through.</para>
    /// </summary>
    /// 
    /// <param name="reader">
    /// An XmlReader to read from. This is expected to be at the start element
    /// of the object. On exit it will be at the end element.
    /// </param>  
    public override void ReadXml( XmlReader reader )
      {
      // The reader state should be
      // initial (ReadState.Initial), in
      // which case call Read to move to
      // the first node, or on a node.
      if (reader.ReadState == ReadState.Initial)
        reader.Read();

      // We know we are at this element, so just grab its attributes
      m_usageKey = reader.GetAttribute( "usagekey" );
      m_displayName = reader.GetAttribute( "displayName" );

      // Now loop over nodes until we get to the end of this element
      while (reader.Read())
        {
        if (reader.NodeType == XmlNodeType.Element &&
            reader.IsStartElement())
          {
          // First handle Parameter elements
          if (reader.LocalName == "Parameter")
            {
            IParameter param = null;

            string paramKey = reader.GetAttribute("id");

            // Instead of giving errors if there are extraneous parameters
            // in a file, this uses the default parameters and then either
            // sets that parameter with the setting in the file, or creates
            // a new parameter to set based on the internal ID.
            // this is because MV's GUID personality may know parameters that
            // StdQuant's doesn't.
            if (paramKey != null && paramKey.Length > 0)
              {
              // if this is not the first time the parameter has been set from a file, it should already be in the dictionary
              if(m_parameters.ContainsKey(paramKey))
                {
                param = m_parameters[paramKey];
                }
              else //if it's the first time from the file
                {
                param = NewParameterForID(paramKey);

                if (param == null)
                  {
                  VReadObsoleteParameter(paramKey, reader);
                  }
                else
                  {
                  AddParameter(paramKey, param);
                  }
                }
              // Now let the real parameter read it's own value from 
              // the XmlTextReader subtree.
              if (param != null)
                param.ReadXml(reader.ReadSubtree());
              } // end if paramKey
            }

          // Or call derived classes to handle ParameterSet elements
          else if (reader.LocalName == "ParameterSet")
            {
            string psetKey = reader.GetAttribute("usagekey");
            string psetAssembly = reader.GetAttribute("assembly");
            string psetClass = reader.GetAttribute("class");
            IParameterSet paramSet = null;

            if (psetKey != null && psetKey.Length > 0)
              {
              if (!m_parameters.ContainsKey(psetKey))
                {
                paramSet = InstantiateParameterSet(psetClass, psetAssembly);
                paramSet.UsageKey = psetKey;
                AddParameter(psetKey, paramSet);
                }
              paramSet = m_parameters[psetKey] as IParameterSet;
              paramSet.ReadXml(reader.ReadSubtree());
              }
            }

          else if (reader.LocalName != "Parameters")
            // push responsibility to subclass
            ReadSubClassXml( reader );
          } // if start element
        } // while

      reader.Close();
      }

    /// <summary>
    /// Reads in a parameter which ID is no longer supported.<br/>
    /// Reader is currently positioned at the beginning of the parameter.<br/>
    /// End position of reader be the same before and after the call.
    /// <para>The default implementation ignores the Parameter but leaves an entry in the trace log.</para>
    /// </summary>
    /// 
    /// <param name="paramUsageKey">The ID/usage key of the parameter to read.</param>
    /// 
    /// <param name="reader">
    /// An XmlReader to read a (subtree) from. This is expected to be at the start element of 
    /// the parameter element. On exit it will be at the end element.
    /// </param>  
    protected virtual void VReadObsoleteParameter(string paramUsageKey, XmlReader reader)
      {
      // ignores obsolete parameters
      string msg = UsageKey + " ignores parameters " + paramUsageKey;
      System.Diagnostics.Trace.WriteLineIf(ts.TraceError, msg);
      }

    /// <summary>
    /// Write out the object specific XML.
    /// </summary>
    /// 
    /// <remarks>
    /// The default implementation does nothing. Must be overridden by subclass
    /// </remarks>
    /// 
    /// <param name="writer">
    /// An XmlWriter to write to. This is expected to be at the start element of the
    /// object to write and will be left that way by the function.
    /// </param>  
    protected override void WriteSubClassXml( XmlWriter writer )
      {
      }

    /// <summary>
    /// Reads in a ParameterSet from the given XmlReader
    /// </summary>
    /// 
    /// <remarks>
    /// The default implementation does nothing. Must be overridden by subclass
    /// </remarks>
    ///
    /// <param name="reader">
    /// An XmlReader to read from. This is expected to be at the start element
    /// of the type-specific stuff. On exit it will be at the end element (or after the read operation).
    /// </param>  
    protected override void ReadSubClassXml( XmlReader reader )
      {
      }
    #endregion

    /// <summary>
    /// Copies a (generic) ParameterSet to the current parameterSet.
    /// </summary>
    ///
    /// <param name="source">
    /// The ParameterSet object from which attributes are to be copied.
    /// </param>  
    public override void CopyFrom(IParameter source)
      {
      base.CopyFrom(source);

      IParameterSet src = source as IParameterSet;

      VCopyFrom(src, true);
      }

    /// <summary>
    /// Check the parameter to be within the valid  ranges.
    /// </summary>
    /// 
    /// <returns>
    /// True if validation passed successfully, otherwise False. An error
    /// message can be obtained by calling GetAttribute() with "ErrorMessage" as key.
    /// </returns>  
    public override bool Validate()
      {
      lock (this)
        {
        bool allSuccess = true;
        foreach (KeyValuePair<string, IParameter> pair in m_parameters)
          {
          if (pair.Value.Applicable && !pair.Value.Validate())
            allSuccess = false;
          }
        return allSuccess;
        }
      }

    /// <summary>
    /// Set the optional attribute to its default value.
    /// </summary>
    /// 
    /// <remarks>
    /// Currently a ParameterSet is "default" if all it's contained parameters are default. If it is empty it is default.
    /// This might change if ParameterSet will no longer be read-only.
    /// </remarks>
    public override void SetToDefault()
      {
      try
        {
        Dictionary<string, IParameter>.Enumerator enumerator = m_parameters.GetEnumerator();
        ((IEnumerator)enumerator).Reset();
        while (enumerator.MoveNext())
          {
          IParameter param = enumerator.Current.Value;
          if (param != null)
            param.SetToDefault();
          }
        }
      catch (Exception)
        {
        }
      }

    /// <summary>
    /// Check if the parameter set is equal with another object.
    /// </summary>
    /// 
    /// <param name="other">The object to be compared.</param>
    /// 
    /// <returns>True if other is equal, else false.</returns>
    public override bool Equals(IParameter other)
      {
      if (!base.Equals(other))
        return false;

      IParameterSet os = other as IParameterSet;
      if (os == null)
        return false;

      return PSetEquals(os);
      }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// 
    /// <returns>
    /// A string that represents the current object as 
    /// ParameterSet(UsageKey)
    /// </returns>  
    public override string ToString()
      {
      StringBuilder sb = new StringBuilder();

      if (m_usageKey == string.Empty)
        sb.Append("ParameterSet(no UsageKey)");
      else
        sb.AppendFormat("ParameterSet(UsageKey:{0})", m_usageKey);

      return sb.ToString();
      }

    /// <summary>
    /// Determines whether the specified Object is equal to the current object.
    /// </summary>
    /// 
    /// <param name="other">The Object to compare with the current object.</param>
    /// 
    /// <returns>True if the specified Object is equal to the current object; otherwise, false.</returns>  
    public override bool Equals(object other)
      {
      return Equals(other as IParameterSet);
      }

    /// <summary>
    /// Serves as a hash function for a particular type, suitable for use in 
    /// hashing algorithms and data structures like a hash table.
    /// </summary>
    /// 
    /// <returns>A hash code for the current object.</returns>  
    public override int GetHashCode()
      {
      return base.GetHashCode();
      }


    /// <summary>
    /// Makes a copy of the object.
    /// </summary>
    /// 
    /// <returns>A copy of the object as a new object.</returns>  
    object ICloneable.Clone()
      {
      return MakeClone();
      }

    /// <summary>
    /// Gets a generic iterator for this parameter set.
    /// </summary>
    public IEnumerator GetEnumerator()
      {
      return new ParameterSetIterator(this);
      }

    /// <summary>
    /// See IPSetUnits.ConvertUnits
    /// </summary>
    /// <param name="units">New Units info for Parameters</param>
    /// <param name="converter">IUnitsConverter instance</param>
    /// <returns>If the conversion would modify anything</returns>
    public virtual bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
      {
      bool changed = false;
      bool thisChanged = false;

      Dictionary<string, IParameter>.KeyCollection keys = m_parameters.Keys;
      int count = keys.Count;
      Dictionary<string, IParameter>.KeyCollection.Enumerator en = keys.GetEnumerator();
      for (int index = 0; index < count; index++)
        {
        en.MoveNext();
        IParameter par = m_parameters[en.Current];
        if (par is IConvertibleValueContainer && par.ConversionSupport == ConversionSupport.UnitsAndPrecision)
          {
          thisChanged = ((IConvertibleValueContainer)par).ConvertUnits(units, converter);
          if (thisChanged)
            changed = true;
          }
        }

      return changed;
      }

    /// <summary>
    /// See IPSetUnits.UpdatePrecision
    /// </summary>
    /// <returns>If the conversion modified anything</returns>
    public virtual bool UpdatePrecision()
      {
      bool changed = false;
      bool thisChanged = false;

      Dictionary<string, IParameter>.KeyCollection keys = m_parameters.Keys;
      int count = keys.Count;
      Dictionary<string, IParameter>.KeyCollection.Enumerator en = keys.GetEnumerator();
      for (int index = 0; index < count; index++)
        {
        en.MoveNext();
        IParameter par = m_parameters[en.Current];
        if (par.ConversionSupport == ConversionSupport.PrecisionOnly)
          {
          IConvertibleValueContainer convPar = par as IConvertibleValueContainer;
          if (convPar != null)
            {
            thisChanged = convPar.UpdatePrecision();
            if (thisChanged)
              changed = true;
            }
          }
          }

      return changed;
      }

    /// <summary>
    /// Compares with another ParameterSet.
    /// </summary>
    /// 
    /// <param name="other">The IParameter object to be compared.</param>
    // As of yet, ps has no own value comparison due to mutability.
    public bool ValueEquals(IParameter other)
      {
      ParameterSet ps = other as ParameterSet;
      if (other == null || ps == null) 
        {
        // null parameter or different type
        return false;
        }

      if (this == other)
        return true;

      if (GetType() != other.GetType() ||
          m_usageKey != other.UsageKey || 
          m_parameters.Count != ps.Count)
        {
        return false;
        }

      foreach (string key in m_parameters.Keys)
        {
        IParameter myParm = m_parameters[key];
        if (!ps.m_parameters.ContainsKey(key))
          {
          return false;
          }
        IParameter otherParm = ps[key];
        if (otherParm == null)
          {
          return false;
          }

        // Should always be the case until genericity resolved
        if (myParm is ICompareValues)
          {
          if (!((ICompareValues)myParm).ValueEquals(otherParm))
            {
            return false;
            }
          }
        else
          {
          if (!myParm.Equals(otherParm))
            {
            return false;
            }
          }
        }

      return true;
      }

    private void OnValueChangeEvent(object sender, ValueChangeEventArgs args)
      {
      RaiseValueChangeEvent();
      }

    /// <summary>
    /// Add a parameter to the list of parameters.
    /// </summary>
    /// <param name="key">The key</param>
    /// <param name="value">The IParameter value</param>
    public void AddParameter(string key, IParameter value)
      {
      m_parameters.Add(key, value);
      value.ValueChangedEvent += new ValueChangeEventHandler(OnValueChangeEvent);
      }

    #region AppFeatureConfig Support

    /// <summary>
    /// Calls back to the application if it has initialization for
    /// the feature configuration of parameter sets.
    /// </summary>
    /// <returns>true if successful, false otherwise</returns>
    /// <remarks>To be called by derived classes in the constructor by
    /// creators of new parameter sets to initialize them if the
    /// application has provided a custom mechanism.  Initializer
    /// is expected to set parameters according to the current configuration.</remarks>
    protected bool InitializeForAppFeatureConfiguration()
    {
        bool success = false;
        AppFeatureConfigInitializeDelegate Initializer = AppFeatureConfig.AppInitializeDelegate;
        if (Initializer != null)
        {
            success = Initializer(AppFeatureConfig.Configuration, this);
        }
        return success;
    }

    /// <summary>
    /// Calls back to the application if it has update-on-changes logic
    /// for the parameter sets.
    /// </summary>
    /// <returns>true if successful, false otherwise</returns>
    /// <remarks>To be called by anybody who wants
    /// to update the parameter set according to the user's admin tool feature config
    /// choices.</remarks>
    public bool UpdateForAppFeatureConfigChanges()
    {
        bool success = false;
        AppFeatureConfigChangeDelegate Changer = AppFeatureConfig.AppChangeDelegate;
        if (Changer != null)
        {
            success = Changer(AppFeatureConfig.Configuration, this);
        }
        return success;
    }
    #endregion

    /// <summary>
    /// Raise a ParameterChangedEvent for the whole ParameterSet.
    /// </summary>
    /// <param name="args">Given ParameterChangeEventArgs</param>
    protected void FireParameterChangedEvent(ParameterChangedEventArgs args)
      {
      EventHelper.FireEventSynchronously(this.ParameterChangedEvent, this, args);
      }

    /// <summary>
    /// Gets the object to use for comparison of the parameter values.
    /// </summary>
    /// 
    /// None since there is no ParameterSet without at least a unique(?) derived type.
    protected override object ValueObject
      {
      get { return this; }
      }

    /// <summary>
    /// Gets the object to use for *default* comparison of the parameter values.
    /// </summary>
    /// 
    /// None since there is no ParameterSet without at least a unique(?) derived type.
    protected override object DefaultValueObject
      {
      get { return null; }
      }

    /// <summary>
    /// Gets a parameter of the parameterset. This accessor may be overridden by derived classes in order to provide
    /// a type-safe Indexer accessor for better legibility and safer use.
    /// </summary>
    /// <param name="key">The parameter's key as defined by the derived class.</param>
    /// <returns>The requested parameter.</returns>
    protected virtual IParameter VGetParameter(string key)
      {
      return m_parameters[key];
      }
    }
  #endregion
  }
