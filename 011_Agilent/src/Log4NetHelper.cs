using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using log4net;

namespace Agilent
{
  /// <summary>
  /// Helper to log to log4net with some advantages.
  /// </summary>
  /// <remarks>
  /// Automatically adds the class and method name to every trace so that method-in-method structure is obvious.
  ///  Entry/Exit logging.
  /// </remarks>
  internal struct Log4NetHelper : IDisposable
  {
    /// <summary>
    /// Key of the log4net per-thread context property that Dispose removes, so nothing set under
    /// this key outlives the scope.
    /// </summary>
    private const string ClassAndMethodNameKey = "ClassAndMethod";

    /// <summary>
    /// Null in a default-constructed struct and after Dispose; every logging call checks this first
    /// and does nothing while it is null.
    /// </summary>
    private ILog _log;
    /// <summary>
    /// Text put in front of each message, such as "MyClass.MyMethod"; may be null or empty.
    /// </summary>
    private string _classNameAndMethodName;

    #region Constructor

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="log">Logger to write to.</param>
    /// <param name="classNameAndMethodName">
    /// String with (class name).(method name) of the scope we're working in.
    /// </param>
    /// <remarks>
    /// Usage:
    /// using (Log4NetHelper log = new Log4NetHelper(m_log, "MyMethod:MyOverload"))
    /// {
    ///	  Wrapped.MethodCall("This"),
    /// }
    /// </remarks>
    public Log4NetHelper(ILog log, string classNameAndMethodName)
    {
      // Both values are stored as given; a null logger leaves the helper inert rather than
      // throwing.
      _log = log;
      _classNameAndMethodName = classNameAndMethodName;
    }

    #endregion Constructor

    #region Logging interface

    /// <summary>
    /// Write an entry logging entry trace.
    /// </summary>
    public void Entry()
    {
      // A default(Log4NetHelper) or an already disposed helper has no logger, so it returns
      // quietly instead of throwing.
      if (!IsInitializedProperly())
        return;

      // Checked before any string is built, so entry tracing costs almost nothing when DEBUG is
      // off.
      if (!_log.IsDebugEnabled)
        return;

      // A null name yields just "Entry: ", since string concatenation treats null as empty.
      _log.Debug("Entry: " + _classNameAndMethodName);
    }

    /// <summary>
    /// Write an entry logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    [Localizable(false)]
    public void Entry(string message)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      // Invariant culture keeps numbers and dates in the message the same on every machine locale.
      _log.DebugFormat(CultureInfo.InvariantCulture,
        "Entry: {0}: {1}", _classNameAndMethodName, message);
    }

    /// <summary>
    /// Write an entry logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="arg0">message argument 0.</param>
    [Localizable(false)]
    public void Entry(string message, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      // 50 is only the starting capacity; the builder grows for longer messages.
      StringBuilder msgBuff = new StringBuilder(50);
      // The ?? keeps the prefix shape fixed, e.g. a null name gives "Entry: : " followed by the
      // message.
      msgBuff.Append("Entry: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      // Formatting errors are caught inside the helper, so a bad format string still produces a
      // log line and never reaches the caller.
      PopulateFormattedMessage(msgBuff, message, arg0);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Write an entry logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="arg0">message argument 0.</param>
    /// <param name="arg1">message argument 1.</param>
    [Localizable(false)]
    public void Entry(string message, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Entry: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, arg0, arg1);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Write an entry logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="args">message arguments.</param>
    [Localizable(false)]
    public void Entry(string message, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      // The params overload also receives calls with three or more arguments, and calls with none.
      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Entry: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, args);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Write an exit logging entry trace.
    /// </summary>
    public void Exit()
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      // Once the exit trace is written, the helper releases its thread context and logger.
      _log.Debug("Exit: " + _classNameAndMethodName);
      // Dispose clears the fields of this struct value only; copies of the struct made earlier
      // keep their own logger and name.
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    [Localizable(false)]
    public void Exit(string message)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      _log.DebugFormat("Exit: {0}: {1}", _classNameAndMethodName, message);
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="arg0">message argument 0.</param>
    [Localizable(false)]
    public void Exit(string message, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Exit: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, arg0);
      _log.Debug(msgBuff.ToString());
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="arg0">message argument 0.</param>
    /// <param name="arg1">message argument 1.</param>
    [Localizable(false)]
    public void Exit(string message, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Exit: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, arg0, arg1);
      _log.Debug(msgBuff.ToString());
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="args">message arguments.</param>
    [Localizable(false)]
    public void Exit(string message, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Exit: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, args);
      _log.Debug(msgBuff.ToString());
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace before function return.
    /// </summary>
    /// <remarks>
    /// Use this call wherever exit logging would otherwise be called.  But do not use
    /// wrappers classes around these calls, it's not allowed.
    /// </remarks>
    [Localizable(false)]
    public void ExitBeforReturn()
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      // "Exit-BR" sets these lines apart from plain "Exit" lines, so log readers can tell an early
      // return from the normal end of the method.
      _log.Debug("Exit-BR: " + _classNameAndMethodName);
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace before function return.
    /// </summary>
    /// <param name="message">message.</param>
    /// <remarks>
    /// Use this call wherever exit logging would otherwise be called.  But do not use
    /// wrappers classes around these calls, it's not allowed.
    /// </remarks>
    [Localizable(false)]
    public void ExitBeforReturn(string message)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      _log.DebugFormat("Exit-BR: {0}: {1}", _classNameAndMethodName, message);
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace before function return.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="arg0">message argument 0.</param>
    /// <remarks>
    /// Use this call wherever exit logging would otherwise be called.  But do not use
    /// wrappers classes around these calls, it's not allowed.
    /// </remarks>
    [Localizable(false)]
    public void ExitBeforReturn(string message, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Exit-BR: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, arg0);
      _log.Debug(msgBuff.ToString());
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace before function return.
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="arg0">message argument 0.</param>
    /// <param name="arg1">message argument 1.</param>
    /// <remarks>
    /// Use this call wherever exit logging would otherwise be called.  But do not use
    /// wrappers classes around these calls, it's not allowed.
    /// </remarks>
    [Localizable(false)]
    public void ExitBeforReturn(string message, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Exit-BR: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, arg0, arg1);
      _log.Debug(msgBuff.ToString());
      Dispose();
    }

    /// <summary>
    /// Write an exit logging entry trace (before function return).
    /// </summary>
    /// <param name="message">message.</param>
    /// <param name="args">message arguments.</param>
    /// <remarks>
    /// Use this call wherever exit logging would otherwise be called.  But do not use
    /// wrappers classes around these calls, it's not allowed.
    /// </remarks>
    [Localizable(false)]
    public void ExitBeforReturn(string message, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      if (!_log.IsDebugEnabled)
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      msgBuff.Append("Exit-BR: ").Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, message, args);
      _log.Debug(msgBuff.ToString());
      Dispose();
    }

    #endregion Logging Interface

    #region Helper Interface

    /// <summary>
    /// Gets a value indicating whether a log threshold is less than or equal to DEBUG.
    /// </summary>
    public bool IsDebugEnabled
    {
      // Each level property is false for an uninitialized or disposed helper, so callers can guard
      // costly argument building without checking for null.
      get { return _log != null && _log.IsDebugEnabled; }
    }

    /// <summary>
    /// Gets a value indicating whether a log threshold is less than or equal to INFO.
    /// </summary>
    public bool IsInfoEnabled
    {
      get { return _log != null && _log.IsInfoEnabled; }
    }

    /// <summary>
    /// Gets a value indicating whether a log threshold is less than or equal to ERROR.
    /// </summary>
    public bool IsErrorEnabled
    {
      get { return _log != null && _log.IsErrorEnabled; }
    }

    /// <summary>
    /// Gets a value indicating whether a log threshold is less than or equal to FATAL.
    /// </summary>
    public bool IsFatalEnabled
    {
      get { return _log != null && _log.IsFatalEnabled; }
    }

    /// <summary>
    /// Gets a value indicating whether a log threshold is less than or equal to WARN.
    /// </summary>
    public bool IsWarnEnabled
    {
      get { return _log != null && _log.IsWarnEnabled; }
    }

    #endregion Helper Interface

    #region Implementation

    #region ILog Interface Implementation

    #region Debug

    /// <summary>
    /// Logs a message object with the DEBUG level.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    [Localizable(false)]
    public void Debug(object message)
    {
      // These level methods do not test IsDebugEnabled themselves; log4net applies its own
      // threshold when Debug is called.
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      // The name and ": " are added only when a name exists, so an unnamed helper logs the bare
      // message with no leading separator.
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      // The message passes through the formatter without arguments, so braces in it are parsed as
      // a format; if parsing fails, the fallback text is logged instead.
      PopulateFormattedMessage(msgBuff, message.ToString());
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Log a message.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    /// <param name="ex">The exception.</param>
    [Localizable(false)]
    public void Debug(object message, Exception ex)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      // The exception object goes into the params array; the format text decides whether it
      // appears, e.g. "{0}" renders ex.ToString().
      PopulateFormattedMessage(msgBuff, message.ToString(), ex);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="arg0">An Object to format</param>
    [Localizable(false)]
    public void DebugFormat(string messageFormat, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="arg0">An Object to format</param>
    /// <param name="arg1">An Object to format</param>
    [Localizable(false)]
    public void DebugFormat(string messageFormat, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="arg0">An Object to format</param>
    [Localizable(false)]
    public void DebugFormat<T1>(string messageFormat, T1 arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      // The generic argument is boxed into object and handled by the single-argument formatter; a
      // null reference argument prints as empty.
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="arg0">An Object to format</param>
    /// <param name="arg1">An Object to format</param>
    [Localizable(false)]
    public void DebugFormat<T1, T2>(string messageFormat, T1 arg0, T2 arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="arg0">An Object to format</param>
    /// <param name="arg1">An Object to format</param>
    /// <param name="arg2">An Object to format</param>
    [Localizable(false)]
    public void DebugFormat<T1, T2, T3>(string messageFormat, T1 arg0, T2 arg1, T3 arg2)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      // Three arguments have no dedicated formatter and go through the params overload, where null
      // arguments are left as they are and AppendFormat prints them as empty.
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1, arg2);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="args">Array of objects to format</param>
    [Localizable(false)]
    public void DebugFormat(string messageFormat, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, args);
      _log.Debug(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Debug level
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="args">An Array formatted message parameter</param>
    [Localizable(false)]
    public void DebugFormat<T>(string messageFormat, params T[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, ToObjectArray(args));
      _log.Debug(msgBuff.ToString());
    }

    #endregion Debug

    #region Info

    /// <summary>
    /// Logs a message object with the INFO level.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    [Localizable(false)]
    public void Info(object message)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString());
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Log a message.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    /// <param name="ex">The exception.</param>
    [Localizable(false)]
    public void Info(object message, Exception ex)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString(), ex);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items</param>
    /// <param name="arg0">An Object to format</param>
    [Localizable(false)]
    public void InfoFormat(string messageFormat, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void InfoFormat(string messageFormat, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">Array of objects to format.</param>
    [Localizable(false)]
    public void InfoFormat(string messageFormat, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, args);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void InfoFormat<T>(string messageFormat, T arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void InfoFormat<T1, T2>(string messageFormat, T1 arg0, T2 arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    /// <param name="arg2">An Object to format.</param>
    [Localizable(false)]
    public void InfoFormat<T1, T2, T3>(string messageFormat, T1 arg0, T2 arg1, T3 arg2)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1, arg2);
      _log.Info(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Info level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">An Array formatted message parameter.</param>
    [Localizable(false)]
    public void InfoFormat<T>(string messageFormat, params T[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName ?? String.Empty).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, ToObjectArray(args));
      _log.Info(msgBuff);
    }

    #endregion Info

    #region Warn

    /// <summary>
    /// Logs a message object with the WARN level.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    [Localizable(false)]
    public void Warn(object message)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString());
      _log.Warn(msgBuff);
    }

    /// <summary>
    /// Log a message.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    /// <param name="ex">The exception.</param>
    [Localizable(false)]
    public void Warn(object message, Exception ex)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString(), ex);
      _log.Warn(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void WarnFormat(string messageFormat, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Warn(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void WarnFormat(string messageFormat, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Warn(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">Array of objects to format.</param>
    [Localizable(false)]
    public void WarnFormat(string messageFormat, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, args);
      _log.Warn(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void WarnFormat<T1>(string messageFormat, T1 arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Warn(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void WarnFormat<T1, T2>(string messageFormat, T1 arg0, T2 arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Warn(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    /// <param name="arg2">An Object to format.</param>
    [Localizable(false)]
    public void WarnFormat<T1, T2, T3>(string messageFormat, T1 arg0, T2 arg1, T3 arg2)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1, arg2);
      _log.Warn(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Warn level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">An Array formatted message parameter.</param>
    [Localizable(false)]
    public void WarnFormat<T>(string messageFormat, params T[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, ToObjectArray(args));
      _log.Warn(msgBuff.ToString());
    }

    #endregion Warn

    #region Error

    /// <summary>
    /// Logs a message object with the Error level.
    /// </summary>
    /// <param name="message">The Object to log.</param>
    [Localizable(false)]
    public void Error(object message)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString());
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Log a message.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    /// <param name="ex">The exception.</param>
    [Localizable(false)]
    public void Error(object message, Exception ex)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString(), ex);
      // Passing ex as well as the text lets log4net render the exception and its stack trace
      // through the layout.
      _log.Error(msgBuff.ToString(), ex);
    }

    #region ErrorFormat
    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void ErrorFormat(string messageFormat, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void ErrorFormat(string messageFormat, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">An Array formatted message parameter.</param>
    [Localizable(false)]
    public void ErrorFormat(string messageFormat, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, args);
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void ErrorFormat<T1>(string messageFormat, T1 arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void ErrorFormat<T1, T2>(string messageFormat, T1 arg0, T2 arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    /// <param name="arg2">An Object to format.</param>
    [Localizable(false)]
    public void ErrorFormat<T1, T2, T3>(string messageFormat, T1 arg0, T2 arg1, T3 arg2)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1, arg2);
      _log.Error(msgBuff.ToString());
    }

    /// <summary>
    /// Logs a formatted message with the Error level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or message objects to format.</param>
    /// <param name="args">An Array formatted message parameter.</param>
    [Localizable(false)]
    public void ErrorFormat<T>(string messageFormat, params T[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, ToObjectArray(args));
      _log.Error(msgBuff.ToString());
    }

    #endregion ErrorFormat

    #endregion Error

    #region Fatal

    /// <summary>
    /// Logs a message object with the FATAL level.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    [Localizable(false)]
    public void Fatal(object message)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString());
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Log a message.
    /// </summary>
    /// <param name="message">The message object to log.</param>
    /// <param name="ex">The exception.</param>
    [Localizable(false)]
    public void Fatal(object message, Exception ex)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, message.ToString(), ex);
      _log.Fatal(msgBuff);
    }

    #region FatalFormat
    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void FatalFormat(string messageFormat, object arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void FatalFormat(string messageFormat, object arg0, object arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">Array of objects to format.</param>
    [Localizable(false)]
    public void FatalFormat(string messageFormat, params object[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, args);
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    [Localizable(false)]
    public void FatalFormat<T>(string messageFormat, T arg0)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0);
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    [Localizable(false)]
    public void FatalFormat<T1, T2>(string messageFormat, T1 arg0, T2 arg1)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1);
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="arg0">An Object to format.</param>
    /// <param name="arg1">An Object to format.</param>
    /// <param name="arg2">An Object to format.</param>
    [Localizable(false)]
    public void FatalFormat<T1, T2, T3>(string messageFormat, T1 arg0, T2 arg1, T3 arg2)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, arg0, arg1, arg2);
      _log.Fatal(msgBuff);
    }

    /// <summary>
    /// Logs a formatted message with the Fatal level.
    /// </summary>
    /// <param name="messageFormat">A String containing zero or more format items.</param>
    /// <param name="args">An Array formatted message parameter.</param>
    [Localizable(false)]
    public void FatalFormat<T>(string messageFormat, T[] args)
    {
      if (!IsInitializedProperly())
        return;

      StringBuilder msgBuff = new StringBuilder(50);
      if (!String.IsNullOrEmpty(_classNameAndMethodName))
        msgBuff.Append(_classNameAndMethodName).Append(": ");
      PopulateFormattedMessage(msgBuff, messageFormat, ToObjectArray(args));
      _log.Fatal(msgBuff);
    }

    #endregion FatalFormat

    #endregion Fatal

    #endregion ILog interface

    /// <summary>
    /// Determines whether the struct was initialized or default.
    /// </summary>
    /// <returns>True for initialized struct, false for default struct.</returns>
    /// <remarks>A lot of function calls won't work if struct isn't initialized.</remarks>
    public bool IsInitializedProperly()
    {
      // A struct cannot hide its default constructor, so a null logger is the only sign that no
      // constructor ran or that Dispose has run.
      return _log != null;
    }

    /// <summary>
    /// Idempotent: a second call removes the same absent key again and sets fields that are already
    /// null.
    /// </summary>
    public void Dispose()
    {
      try
      {
        // Removal runs even if this helper never set the key, so clearing the thread's context for
        // this key is a side effect of every Dispose.
        log4net.ThreadContext.Properties.Remove(ClassAndMethodNameKey);
      }
      catch
      {
      }
      // Clearing the logger turns every later call on this instance into a no-op, which makes
      // logging after an exit harmless.
      _log = null;
      _classNameAndMethodName = null;
    }

    /// <summary>
    /// Formats one argument and appends the result; it never throws, and on failure it logs the raw
    /// template, the error text and the argument.
    /// </summary>
    private void PopulateFormattedMessage(StringBuilder msgBuff, string message, object arg0)
    {
      try
      {
        // Null template and null argument become empty strings, so "{0}" with a null argument
        // renders as nothing instead of failing.
        msgBuff.AppendFormat(CultureInfo.InvariantCulture, message ?? String.Empty, arg0 ?? String.Empty);
      }
      catch (FormatException ex)
      {
        // FormatException covers bad templates, e.g. "Value {1}" with one argument: the indexed
        // item is out of range, and the raw template is kept for diagnosis.
        msgBuff.Append(message ?? String.Empty)
          .Append(", Format error: ").Append(ex.Message)
          .Append(", Param: ").Append(arg0 ?? String.Empty);
      }
      catch (Exception ex)
      {
        // Any other failure, such as an argument whose ToString or IFormattable formatting throws,
        // is reported the same way with a different label.
        msgBuff.Append(message ?? String.Empty)
          .Append(", Format internal error: ").Append(ex.Message)
          .Append(", Param: ").Append(arg0 ?? String.Empty);
      }
    }

    /// <summary>
    /// Two-argument form of the same rule: it never throws, and the fallback lists both arguments.
    /// </summary>
    private void PopulateFormattedMessage(StringBuilder msgBuff, string message, object arg0, object arg1)
    {
      try
      {
        msgBuff.AppendFormat(CultureInfo.InvariantCulture, message ?? String.Empty, arg0 ?? String.Empty, arg1 ?? String.Empty);
      }
      catch (FormatException ex)
      {
        msgBuff.Append(message ?? String.Empty)
          .Append(", Format error: ").Append(ex.Message)
          .Append(", Param0: ").Append(arg0 ?? String.Empty);
        // Each argument is written on its own, so a single bad value cannot hide the other one.
        msgBuff.Append(", Param1: ").Append(arg1 ?? String.Empty);
      }
      catch (Exception ex)
      {
        msgBuff.Append(message ?? String.Empty)
          .Append(", Format internal error: ").Append(ex.Message)
          .Append(", Param0: ").Append(arg0 ?? String.Empty);
        msgBuff.Append(", Param1: ").Append(arg1 ?? String.Empty);
      }
    }

    /// <summary>
    /// The fallback does not list the arguments, because the array may be null or long.
    /// </summary>
    private void PopulateFormattedMessage(StringBuilder msgBuff, string message, params object[] args)
    {
      try
      {
        // Unlike the fixed-arity forms, nulls inside args are not replaced; AppendFormat renders a
        // null element as empty. A null array throws ArgumentNullException, and the general catch
        // below handles it.
        msgBuff.AppendFormat(CultureInfo.InvariantCulture, message ?? String.Empty, args);
      }
      catch (FormatException ex)
      {
        msgBuff.Append(message ?? String.Empty)
          .Append(", Format error: ").Append(ex.Message);
      }
      catch (Exception ex)
      {
        // Last guard that keeps any formatting error from escaping into the calling method.
        msgBuff.Append(message ?? String.Empty)
          .Append(", Format internal error: ").Append(ex.Message);
      }
    }

    /// <summary>
    /// Copies a typed array into an object array so each element is its own format argument.
    /// </summary>
    private static object[] ToObjectArray<T>(T[] args)
    {
      if (args == null)
        return new object[] { null };
      object[] result = new object[args.Length];
      for (int i = 0; i < args.Length; i++)
        result[i] = args[i];
      return result;
    }

    #endregion Implementation
  }
}
