/*
 * Acts as the central hub for a session: it owns the batch data set, the optional method-editing
 * data set, the undo/redo command history, a compliance object and a keyed table of event
 * handlers. Commands enter through Invoke or BeginInvoke/EndInvoke, pass a compliance permission
 * check, run through the command history, and then get audit-trail entries written to the batch
 * and/or method audit files. Method editing must be started before MethodDataSet can be read, and
 * ended before it can be started again. Scripts run asynchronously through AsyncScript objects,
 * which are counted on a stack to report whether a script is still running. Most lifecycle steps
 * raise events whose handlers are stored per static key and called one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ScriptEngine;

using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public sealed class AppCommandContext : IDisposable, ICommandHistory
    {
        #region consts

        /// <summary>
        /// Category strings passed as the second argument to Trace output; CatError tags exceptions
        /// logged while running commands and scripts, so trace listeners can filter them.
        /// </summary>
        private const string CatBase = "AppCommand.AppCommandContext";
        private const string CatError = "[ERROR] AppCommand.AppCommandContext";
        private const string CatVerbose = "[VERBOSE] AppCommand.AppCommandContext";

        /// <summary>
        /// File-name building blocks: DefaultBatchTableFileName joins "BatchTable." with the
        /// extension to give "BatchTable.batch.xml", and DAMethodFileName joins "QuantMethod." with
        /// its extension to give "QuantMethod.quantmethod.xml".
        /// </summary>
        public static readonly string BatchTableExtension = "batch.xml";
        public static readonly string DefaultBatchTableFileName = "BatchTable."+BatchTableExtension;
        public static readonly string AcqDataDirName = "AcqData";
        public static readonly string AcqMethodDirPattern = "*.m";
        public static readonly string DAMethodDirName = "damethod";
        public static readonly string DAMethodExtension = "quantmethod.xml";
        public static readonly string DAMethodFileName = "QuantMethod." + DAMethodExtension;

        #endregion // consts

        #region constructor

        /// <summary>
        /// Builds every owned object up front except the method data set, which exists only while
        /// method editing is active. The batch data set and the history keep a reference to this
        /// context. The history is given a capacity of 20, and the script stack starts empty, so
        /// RunningScript starts out false.
        /// </summary>
        public AppCommandContext(ICompliance compliance)
        {
            m_compliance = compliance;
            eventHandlerSet = new EventHandlerSet();
            commandHistory = new CommandHistory(20);
            batchDataSet = new BatchDataSet(this);
            m_asyncScriptStack = new Stack<AsyncScript>();
        }

        /// <summary>
        /// Uses the compliance object from ComplianceFactory when the caller does not supply one.
        /// </summary>
        public AppCommandContext() : this(ComplianceFactory.CreateInstance()) { }

        #endregion // constructor

        #region destructor

        /// <summary>
        /// The finalizer passes false, so nothing is disposed here; the owned objects are released
        /// only by an explicit Dispose call.
        /// </summary>
        ~AppCommandContext()
        {
            Dispose(false);
        }

        #endregion // destructor

        #region IDispose

        /// <summary>
        /// GC.SuppressFinalize stops the finalizer from running later for an object that has
        /// already been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Under the shared lock, disposes each owned object and sets its field to null. A second
        /// Dispose call then finds every field null and does nothing. After disposal, members that
        /// use these fields without a null check (BatchFiles, event add/remove, Clear, Undo and so
        /// on) throw NullReferenceException.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (lockObject)
                {
                    if (eventHandlerSet != null)
                    {
                        eventHandlerSet.Dispose();
                        eventHandlerSet = null;
                    }

                    if (commandHistory != null)
                    {
                        commandHistory.Dispose();
                        commandHistory = null;
                    }

                    if (batchDataSet != null)
                    {
                        batchDataSet.Dispose();
                        batchDataSet = null;
                    }

                    if (methodDataSet != null)
                    {
                        methodDataSet.Dispose();
                        methodDataSet = null;
                    }

                    if (m_compliance != null)
                    {
                        m_compliance.Dispose();
                        m_compliance = null;
                    }
                }
            }
        }
        #endregion // IDispose

        #region properties

        /// <summary>
        /// Returns the same batch data set object that BatchDataSet returns, exposed here through
        /// its QuantitationDataSet type.
        /// </summary>
        public QuantitationDataSet QuantitationDataSet
        {
            get
            {
                return batchDataSet;
            }
        }

        /// <summary>
        /// Forwards to the batch data set, so it reflects whatever batches that set currently
        /// holds.
        /// </summary>
        public BatchFiles BatchFiles
        {
            get
            {
                return batchDataSet.BatchFiles;
            }
        }
        
        /// <summary>
        /// バッチデータセットのプロパティです。
        /// </summary>
        public BatchDataSet BatchDataSet
        {
            get
            {
                return batchDataSet;
            }
        }

        /// <summary>
        /// メソッドデータセットのプロパティです。
        /// </summary>
        /// <exception cref="ApplicationCommandException"><description>メソッド編集が開始されていない場合にスローされます。</description></exception>
        /// <remarks>
        /// メソッド編集開始前にこのプロパティを参照することはできません。
        /// </remarks>
        public MethodDataSet MethodDataSet
        {
            // The check and the read share one lock with Start/EndMethodEditing, so a caller gets
            // either the live set or an exception, never a half-built set. Use EditingMethod first
            // to avoid the exception.
            get
            {
                lock (lockObject)
                {
                    if (methodDataSet == null)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.MethodDataNotOpened);
                    }

                    return methodDataSet;
                }
            }
        }

        /// <summary>
        /// Any AsyncScript still on the stack counts as running. Entries are pushed by BeginScript
        /// and popped when a script's completion callback runs. The count is read under the stack's
        /// lock because those callbacks run on other threads.
        /// </summary>
        public bool RunningScript
        {
            get
            {
                int cnt;
                lock (m_asyncScriptStack)
                {
                    cnt = m_asyncScriptStack.Count;
                }
                return 0 < cnt;
            }
        }

        /// <summary>
        /// True from the moment Invoke or BeginInvoke accepts a command until Invoke returns or
        /// EndInvoke is called; while it is true, both of those entry points throw.
        /// </summary>
        public bool IsCommandRunning
        {
            get
            {
                return m_commandRunning;
            }
        }

        /// <summary>
        /// Both this and EditingMethod read the field without taking the lock, so the answer can
        /// change right after it is returned if another thread starts or ends editing.
        /// </summary>
        public bool CanStartMethodEditing
        {
            get
            {
                return methodDataSet == null;
            }
        }

        public bool EditingMethod
        {
            get
            {
                return methodDataSet != null;
            }
        }

        public ICompliance Compliance
        {
            get
            {
                return m_compliance;
            }
        }

        /// <summary>
        /// Stored only for other code to read; nothing in this class formats numbers with it.
        /// </summary>
        public INumericFormat NumberFormat
        {
            get
            {
                return m_numberFormat;
            }
            set
            {
                m_numberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a batch is saved with the signature.
        /// </summary>
        /// <value>
        /// true if a batch is saved with the signature; otherwise false
        /// </value>
        public bool SavingBySigning
        {
            get;
            set;
        }

        /// <summary>
        /// Exposes the same monitor object that guards method editing and batch state, so other
        /// classes in the assembly can take the same lock.
        /// </summary>
        internal object LockObject
        {
            get
            {
                return lockObject;
            }
        }

        #endregion // properties

        #region factory methods

        /// <summary>
        /// Each call returns a new navigator bound to this context.
        /// </summary>
        public DataItemNavigator CreateDataItemNavigator()
        {
            return new DataItemNavigator(this);
        }

        #endregion // factory methods

        #region method editing control

        /// <summary>
        /// Shorthand for starting editing with no new audit trail.
        /// </summary>
        public void StartMethodEditing(bool silent)
        {
            StartMethodEditing(silent, false);
        }

        /// <summary>
        /// Throws if editing is already active. Otherwise it clears the undo/redo history and
        /// creates a fresh MethodDataSet, optionally with a new audit trail. When silent is true,
        /// neither the Starting nor the Started event is raised.
        /// </summary>
        public void StartMethodEditing(bool silent, bool auditTrail)
        {
            lock (lockObject)
            {
                if (methodDataSet != null)
                {
                    throw new ApplicationCommandException(ExceptionMessages.MethodEditingAlreadyStarted);
                }

                if (!silent)
                {
                    // MethodEditingStarting handlers run while the lock is still held and before
                    // anything changes. If a handler throws, the method data set is never created
                    // and editing stays off.
                    OnMethodEditingStarting(EventArgs.Empty);
                }

                // The history is cleared so that undo cannot reach commands issued before the
                // method data set existed.
                Clear();
                methodDataSet = new MethodDataSet(this);
                if (auditTrail)
                {
                    methodDataSet.InitNewAuditTrail();
                }
            }

            // Raised outside the lock, so handlers can call back into members that take the lock.
            // The event args carry the new method data set.
            if (!silent)
            {
                OnMethodEditingStarted(new MethodEventArgs(methodDataSet));
            }
        }

        /// <summary>
        /// Mirrors StartMethodEditing in reverse: it throws if editing is not active, raises
        /// Ending, clears the history, disposes the method data set and nulls the field, then
        /// raises Ended. Passing silent as true suppresses both events.
        /// </summary>
        public void EndMethodEditing(bool silent)
        {
            lock (lockObject)
            {
                if (methodDataSet == null)
                {
                    throw new ApplicationCommandException(ExceptionMessages.MethodEditingNotStarted);
                }
            }

            // The Ending handlers run between the two lock blocks, while MethodDataSet is still
            // readable, so they can inspect or save the method before it is disposed.
            if (!silent)
            {
                OnMethodEditingEnding(EventArgs.Empty);
            }

            lock (lockObject)
            {
                // The history is cleared before disposal so that no undoable command is left
                // pointing at the disposed data set; nulling the field afterwards makes
                // EditingMethod false and allows a new StartMethodEditing.
                Clear();
                methodDataSet.Dispose();
                methodDataSet = null;
            }

            if (!silent)
            {
                OnMethodEditingEnded(EventArgs.Empty);
            }
        }
        #endregion // method editing control

        #region batch edit control

        /// <summary>
        /// Keeps current session batch revisions after batch table is updated.
        /// Final changes to batch tables are committed at this time.
        /// </summary>
        /// <param name="batchId">A batch ID of the batch.</param>
        public void PrepareForQuantitation(short batchId)
        {
            // Commits pending batch-table changes first, then marks the batch dirty with state
            // ResultsDirty. Both steps run under one lock, so no other locked operation sees the
            // commit without the state change.
            lock (lockObject)
            {
                batchDataSet.CommitChanges();
                SetBatchDirty(batchId, true);
            }
        }

        /// <summary>
        /// Marks the batch as Processed once quantitation has finished. Unlike SetBatchDirty, it
        /// does not check Contains first, so an unknown batchId is handed straight to the
        /// BatchFiles indexer.
        /// </summary>
        public void EndOfBatchQuantitation(short batchId)
        {
            lock (lockObject)
            {
                // END OF BATCH PROCESSING
                this.BatchFiles[batchId].SetBatchState(BatchState.Processed);
            }
        }

        /// <summary>
        /// Does nothing when batchId is not loaded. The state is set to ResultsDirty for both
        /// values of dirty, so passing false clears the dirty flag but still leaves the state at
        /// ResultsDirty.
        /// </summary>
        public void SetBatchDirty(short batchId, bool dirty)
        {
            if (this.BatchFiles.Contains(batchId))
            {
                var batch = this.BatchFiles[batchId];
                batch.SetDirty(dirty);
                batch.SetBatchState(BatchState.ResultsDirty);
            }
        }

        /// <summary>
        /// Sets the dirty flag to true and the state to ResultsCleaned, so a cleared batch still
        /// needs saving. An unknown batchId is ignored.
        /// </summary>
        public void SetBatchCleared(short batchId)
        {
            if (this.BatchFiles.Contains(batchId))
            {
                var batch = this.BatchFiles[batchId];
                batch.SetDirty(true);
                batch.SetBatchState(BatchState.ResultsCleaned);
            }
        }

        #endregion

        #region event control

        /// <summary>
        /// Looks up the handlers stored under one key and calls them one by one on the calling
        /// thread. A null list (no subscribers) is skipped. DynamicInvoke wraps any exception
        /// thrown by a handler in a TargetInvocationException, and that stops the handlers still
        /// left in the list.
        /// </summary>
        private void OnEvent(object key, object sender, EventArgs e)
        {
            Delegate[] list = eventHandlerSet.GetInvocationList(key);
            if (list != null)
            {
                foreach (Delegate d in list)
                {
                    // The sender and args are passed as an object array because the handler's
                    // delegate type differs from event to event.
                    d.DynamicInvoke(new object[] { sender, e });
                }
            }
        }

        delegate void FireEventMethod(Delegate d, object sender, EventArgs e);
        private void OnEventImpl(Delegate d, object sender, EventArgs e)
        {
            d.DynamicInvoke(new object[] { sender, e });
        }
        
        #region CommandStart event

        /// <summary>
        /// Each event has its own static object that serves only as an identity key into
        /// eventHandlerSet. Subscriptions are stored there instead of in per-event delegate fields,
        /// and the same pattern repeats for every event below.
        /// </summary>
        private static object EventKeyCommandStart = new object();

        /// <summary>
        /// Occurs when a command executes.
        /// </summary>
        public event CommandEventHandler CommandStart
        {
            // Subscribing after Dispose fails, because eventHandlerSet is null by then.
            add
            {
                eventHandlerSet.AddHandler(EventKeyCommandStart, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyCommandStart, value);
            }
        }
        
        /// <summary>
        /// The compliance layer is told about the command before any subscriber sees it. A command
        /// that does not implement IComplianceCommand reaches the compliance object as null.
        /// </summary>
        internal void OnCommandStart(CommandEventArgs e)
        {
            m_compliance.CommandStart(e.Command as IComplianceCommand);
            OnEvent(EventKeyCommandStart, this, e);
        }

        #endregion // CommandStart event

        #region CommandEnd event

        private static object EventKeyCommandEnd = new object();

        /// <summary>
        /// Occurs when a command executes.
        /// </summary>
        public event CommandEventHandler CommandEnd
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyCommandEnd, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyCommandEnd, value);
            }
        }

        /// <summary>
        /// Called from the finally block of _Invoke, so compliance and subscribers are told the
        /// command has ended even when it threw.
        /// </summary>
        internal void OnCommandEnd(CommandEventArgs e)
        {
            m_compliance.CommandEnd(e.Command as IComplianceCommand);
            OnEvent(EventKeyCommandEnd, this, e);
        }

        #endregion // CommandEnd event

        #region BeforeCommand event

        private static object EventKeyBeforeCommand = new object();

        /// <summary>
        /// コマンドが実行される前に発生します。
        /// </summary>
        [SDKVisible(SDKVisibility.SourceCodeOnly)]
        public event CommandEventHandler BeforeCommand
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBeforeCommand, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBeforeCommand, value);
            }
        }

        /// <summary>
        /// Raised by Invoke before the running flag is set and before the compliance check. The
        /// compliance object is not told about this event, and BeginInvoke never raises it.
        /// </summary>
        internal void OnBeforeCommand(CommandEventArgs e)
        {
            OnEvent(EventKeyBeforeCommand, this, e);
        }

        #endregion // BeforeCommand event

        #region AfterCommand event

        private static object EventKeyAfterCommand = new object();

        /// <summary>
        /// コマンドが実行された後に発生します。
        /// </summary>
        [SDKVisible(SDKVisibility.SourceCodeOnly)]
        public event CommandEventHandler AfterCommand
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyAfterCommand, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyAfterCommand, value);
            }
        }

        /// <summary>
        /// Raised from Invoke's finally block after the running flag has been reset, so handlers
        /// may start another command.
        /// </summary>
        internal void OnAfterCommand(CommandEventArgs e)
        {
            OnEvent(EventKeyAfterCommand, this, e);
        }

        #endregion // AfterCommand event

        #region BatchFileCreated event

        private static object EventKeyBatchFileCreated = new object();

        /// <summary>
        /// バッチが新規に作成されたときに発生します。
        /// </summary>
        public event BatchEventHandler BatchFileCreated
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBatchFileCreated, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBatchFileCreated, value);
            }
        }

        internal void OnBatchFileCreated(BatchEventArgs e)
        {
            OnEvent(EventKeyBatchFileCreated, this, e);
        }

        #endregion // BatchFileCreated event

        #region BatchFileOpening event

        private static object EventKeyBatchFileOpening = new object();

        /// <summary>
        /// バッチが開かれる前に発生します。
        /// </summary>
        public event BatchEventHandler BatchFileOpening
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBatchFileOpening, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBatchFileOpening, value);
            }
        }

        internal void OnBatchFileOpening(BatchEventArgs e)
        {
            OnEvent(EventKeyBatchFileOpening, this, e);
        }

        #endregion // BatchFileOpening event

        #region BatchFileOpened event

        private static object EventKeyBatchFileOpened = new object();

        /// <summary>
        /// バッチが開かれたときに発生します。
        /// </summary>
        public event BatchEventHandler BatchFileOpened
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBatchFileOpened, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBatchFileOpened, value);
            }
        }

        internal void OnBatchFileOpened(BatchEventArgs e)
        {
            OnEvent(EventKeyBatchFileOpened, this, e);
        }

        #endregion // BatchFileOpened event

        #region BatchFileSaved event

        private static object EventKeyBatchFileSaved = new object();

        /// <summary>
        /// バッチが保存されたときに発生します。
        /// </summary>
        public event BatchEventHandler BatchFileSaved
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBatchFileSaved, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBatchFileSaved, value);
            }
        }

        internal void OnBatchFileSaved(BatchEventArgs e)
        {
            OnEvent(EventKeyBatchFileSaved, this, e);
        }

        #endregion // BatchFileSaved event

        #region BatchFileClosing event

        private static object EventKeyBatchFileClosing = new object();

        /// <summary>
        /// バッチが閉じられる前に発生します。
        /// </summary>
        public event BatchEventHandler BatchFileClosing
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBatchFileClosing, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBatchFileClosing, value);
            }
        }

        internal void OnBatchFileClosing(BatchEventArgs e)
        {
            OnEvent(EventKeyBatchFileClosing, this, e);
        }

        #endregion // BatchFileClosing event

        #region BatchFileClosed event

        private static object EventKeyBatchFileClosed = new object();

        /// <summary>
        /// バッチが閉じられたときに発生します。
        /// </summary>
        public event BatchEventHandler BatchFileClosed
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyBatchFileClosed, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyBatchFileClosed, value);
            }
        }

        internal void OnBatchFileClosed(BatchEventArgs e)
        {
            OnEvent(EventKeyBatchFileClosed, this, e);
        }

        #endregion // BatchFileClosed event

        #region MethodEditingStarting event

        private static object EventKeyMethodEditingStarting = new object();

        /// <summary>
        /// メソッド編集が開始される前に発生します。
        /// </summary>
        public event EventHandler MethodEditingStarting
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyMethodEditingStarting, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyMethodEditingStarting, value);
            }
        }

        private void OnMethodEditingStarting(EventArgs e)
        {
            OnEvent(EventKeyMethodEditingStarting, this, e);
        }

        #endregion // MethodEditingStarting event

        #region MethodEditingStarted event

        private static object EventKeyMethodEditingStarted = new object();

        /// <summary>
        /// メソッド編集が開始された後に発生します。
        /// </summary>
        public event MethodEventHandler MethodEditingStarted
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyMethodEditingStarted, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyMethodEditingStarted, value);
            }
        }

        private void OnMethodEditingStarted(MethodEventArgs e)
        {
            OnEvent(EventKeyMethodEditingStarted, this, e);
        }

        #endregion // MethodEditingStarted event

        #region MethodEditingEnding event

        private static object EventKeyMethodEditingEnding = new object();

        /// <summary>
        /// メソッド編集を終了する前に発生します。
        /// </summary>
        public event EventHandler MethodEditingEnding
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyMethodEditingEnding, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyMethodEditingEnding, value);
            }
        }

        private void OnMethodEditingEnding(EventArgs e)
        {
            OnEvent(EventKeyMethodEditingEnding, this, e);
        }

        #endregion // MethodEditingEnding event

        #region MethodEditingEnded event

        private static object EventKeyMethodEditingEnded = new object();

        /// <summary>
        /// メソッド編集が終了した後に発生します。
        /// </summary>
        public event EventHandler MethodEditingEnded
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyMethodEditingEnded, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyMethodEditingEnded, value);
            }
        }

        private void OnMethodEditingEnded(EventArgs e)
        {
            OnEvent(EventKeyMethodEditingEnded, this, e);
        }

        #endregion // MethodEditingEnded event

        #region ApplyMethod related events

        #region ApplyMethodStarted event

        /// <summary>
        /// The three ApplyMethod events have public raisers, so method-processing code can report
        /// start, per-sample completion and the end of all processing through this context.
        /// </summary>
        private static object EventKeyApplyMethodStarted = new object();

        /// <summary>
        /// An event that is raised when method processing is started.
        /// </summary>
        public event ApplyMethodEventHandler ApplyMethodStarted
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyApplyMethodStarted, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyApplyMethodStarted, value);
            }
        }

        /// <exclude />
        public void OnApplyMethodStarted(ApplyMethodEventArgs e)
        {
            OnEvent(EventKeyApplyMethodStarted, this, e);
        }
        #endregion // ApplyMethodStarted event


        #region MethodAppliedToSample event

        private static object EventKeyMethodAppliedToSample = new object();

        /// <summary>
        /// An event that is raised when method processing is done.
        /// </summary>
        public event ApplyMethodEventHandler MethodAppliedToSample
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyMethodAppliedToSample, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyMethodAppliedToSample, value);
            }
        }

        /// <exclude />
        public void OnMethodAppliedToSample(ApplyMethodEventArgs e)
        {
            OnEvent(EventKeyMethodAppliedToSample, this, e);
        }
        #endregion // MethodAppliedToSample event

        #region ApplyMethodEnded event

        private static object EventKeyApplyMethodEnded = new object();

        /// <summary>
        /// An event that is raised when all method processing is done.
        /// </summary>
        public event ApplyMethodEventHandler ApplyMethodEnded
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyApplyMethodEnded, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyApplyMethodEnded, value);
            }
        }

        /// <exclude />
        public void OnApplyMethodEnded(ApplyMethodEventArgs e)
        {
            OnEvent(EventKeyApplyMethodEnded, this, e);
        }
        #endregion // ApplyMethodEnded event

        #endregion // ApplyMethod related events

        #region AnalysisPhases related events

        #region DeconvolutionStart event

        /// <summary>
        /// Deconvolution, compound identification and analysis each get a Start/Step/End trio of
        /// events. The Step events are meant to be raised repeatedly while a phase runs, and all of
        /// them are dispatched synchronously through OnEvent.
        /// </summary>
        private static object EventKeyDeconvolutionStart = new object();

        /// <summary>
        /// An event that is raised when start to execute deconvolution.
        /// </summary>
        public event AnalysisEventHandler DeconvolutionStart
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyDeconvolutionStart, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyDeconvolutionStart, value);
            }
        }

        /// <exclude />
        public void OnDeconvolutionStart(AnalysisEventArgs e)
        {
            OnEvent(EventKeyDeconvolutionStart, this, e);
        }
        #endregion // DeconvolutionStart event


        #region DeconvolutionStep event

        private static object EventKeyDeconvolutionStep = new object();

        /// <summary>
        /// An event that indicates the current time during deconvolution.
        /// </summary>
        public event AnalysisEventHandler DeconvolutionStep
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyDeconvolutionStep, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyDeconvolutionStep, value);
            }
        }

        /// <exclude />
        public void OnDeconvolutionStep(AnalysisEventArgs e)
        {
            OnEvent(EventKeyDeconvolutionStep, this, e);
        }
        #endregion // DeconvolutionStep event

        #region DeconvolutionEnd event

        private static object EventKeyDeconvolutionEnd = new object();

        /// <summary>
        /// An event that is raised when the deconvolution is done.
        /// </summary>
        public event AnalysisEventHandler DeconvolutionEnd
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyDeconvolutionEnd, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyDeconvolutionEnd, value);
            }
        }

        /// <exclude />
        public void OnDeconvolutionEnd(AnalysisEventArgs e)
        {
            OnEvent(EventKeyDeconvolutionEnd, this, e);
        }
        #endregion // DeconvolutionEnd event


        #region CompoundIdentificationStart event

        private static object EventKeyCompoundIdentificationStart = new object();

        /// <summary>
        /// An event that is raised when start to execute compound identification.
        /// </summary>
        public event AnalysisEventHandler CompoundIdentificationStart
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyCompoundIdentificationStart, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyCompoundIdentificationStart, value);
            }
        }

        /// <exclude />
        public void OnCompoundIdentificationStart(AnalysisEventArgs e)
        {
            OnEvent(EventKeyCompoundIdentificationStart, this, e);
        }
        #endregion // CompoundIdentificationStart event


        #region CompoundIdentificationStep event

        private static object EventKeyCompoundIdentificationStep = new object();

        /// <summary>
        /// An event that indicates the current time during compound identification.
        /// </summary>
        public event AnalysisEventHandler CompoundIdentificationStep
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyCompoundIdentificationStep, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyCompoundIdentificationStep, value);
            }
        }

        /// <exclude />
        public void OnCompoundIdentificationStep(AnalysisEventArgs e)
        {
            OnEvent(EventKeyCompoundIdentificationStep, this, e);
        }
        #endregion // CompoundIdentificationStep event

        #region CompoundIdentificationEnd event

        private static object EventKeyCompoundIdentificationEnd = new object();

        /// <summary>
        /// An event that is raised when the compound identification is done.
        /// </summary>
        public event AnalysisEventHandler CompoundIdentificationEnd
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyCompoundIdentificationEnd, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyCompoundIdentificationEnd, value);
            }
        }

        /// <exclude />
        public void OnCompoundIdentificationEnd(AnalysisEventArgs e)
        {
            OnEvent(EventKeyCompoundIdentificationEnd, this, e);
        }
        #endregion // CompoundIdentificationEnd event


        #region AnalysisStart event

        private static object EventKeyAnalysisStart = new object();

        /// <summary>
        /// An event that is raised when start to execute analysis.
        /// </summary>
        public event AnalysisEventHandler AnalysisStart
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyAnalysisStart, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyAnalysisStart, value);
            }
        }

        /// <exclude />
        public void OnAnalysisStart(AnalysisEventArgs e)
        {
            OnEvent(EventKeyAnalysisStart, this, e);
        }
        #endregion // AnalysisStart event


        #region AnalysisStep event

        private static object EventKeyAnalysisStep = new object();

        /// <summary>
        /// An event that indicates the current time during analysis.
        /// </summary>
        public event AnalysisEventHandler AnalysisStep
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyAnalysisStep, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyAnalysisStep, value);
            }
        }

        /// <exclude />
        public void OnAnalysisStep(AnalysisEventArgs e)
        {
            OnEvent(EventKeyAnalysisStep, this, e);
        }
        #endregion // AnalysisStep event

        #region AnalysisEnd event

        private static object EventKeyAnalysisEnd = new object();

        /// <summary>
        /// An event that is raised when the analysis is done.
        /// </summary>
        public event AnalysisEventHandler AnalysisEnd
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyAnalysisEnd, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyAnalysisEnd, value);
            }
        }

        /// <exclude />
        public void OnAnalysisEnd(AnalysisEventArgs e)
        {
            OnEvent(EventKeyAnalysisEnd, this, e);
        }
        #endregion // AnalysisEnd event

        #endregion // AnalysisPhases related events

        #region LargeDataSetChangeStart event

        /// <summary>
        /// LargeDataSetChangeStart and LargeDataSetChangeEnd bracket a bulk data change. The
        /// pairing is left to the code that raises them; nothing here enforces it.
        /// </summary>
        private static object EventKeyLargeDataSetChangeStart = new object();

        /// <summary>
        /// An event that is raised when data set is large and it is going to change.
        /// </summary>
        public event LargeDataSetChangeEventHandler LargeDataSetChangeStart
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyLargeDataSetChangeStart, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyLargeDataSetChangeStart, value);
            }
        }

        /// <exclude />
        public void OnLargeDataSetChangeStart(EventArgs e)
        {
            OnEvent(EventKeyLargeDataSetChangeStart, this, e);
        }
        #endregion // LargeDataSetChangeStart event

        #region LargeDataSetChangeEnd event

        private static object EventKeyLargeDataSetChangeEnd = new object();

        /// <summary>
        /// An event that is raised when data set change is done.
        /// </summary>
        public event LargeDataSetChangeEventHandler LargeDataSetChangeEnd
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyLargeDataSetChangeEnd, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyLargeDataSetChangeEnd, value);
            }
        }

        /// <exclude />
        public void OnLargeDataSetChangeEnd(EventArgs e)
        {
            OnEvent(EventKeyLargeDataSetChangeEnd, this, e);
        }
        #endregion // LargeDataSetChangeEnd event

        #region Progress event

        /// <summary>
        /// An event that indicates the current time during long operation.
        /// </summary>
        private static object EventKeyProgress = new object();

        /// <summary>
        /// Uses the generic EventHandler&lt;ProgressEventArgs&gt; type, but stores its handlers in
        /// eventHandlerSet in the same way as the other events.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress
        {
            add
            {
                eventHandlerSet.AddHandler(EventKeyProgress, value);
            }
            remove
            {
                eventHandlerSet.RemoveHandler(EventKeyProgress, value);
            }
        }

        /// <summary>
        /// Internal raiser; handlers run on whatever thread reports the progress.
        /// </summary>
        internal void OnProgress(ProgressEventArgs e)
        {
            OnEvent(EventKeyProgress, this, e);
        }

        #endregion // Progress event

        #endregion // event control

        #region command execution (include undo/redo interface)
        /// <summary>
        /// Synchronous entry point. It refuses to start while another command is marked running,
        /// raises BeforeCommand, sets the flag, delegates to _Invoke and returns its result. The
        /// flag is checked and then set without a lock.
        /// </summary>
        public object Invoke(ICommand cmd)
        {
            if (m_commandRunning)
            {
                throw new ApplicationCommandException(Properties.Resources.ErrMsg_AnotherCommandIsRunning);
            }
            // If a BeforeCommand handler throws, the command never runs and the flag is never set.
            OnBeforeCommand(new CommandEventArgs(cmd));
            m_commandRunning = true;

            try
            {
                return _Invoke(cmd);
            }
            finally
            {
                // The flag is reset before AfterCommand is raised, on success and on failure
                // alike. If _Invoke threw, AfterCommand still runs and the exception continues
                // afterwards.
                m_commandRunning = false; // reset back to false
                OnAfterCommand(new CommandEventArgs(cmd));
            }
        }

        /// <summary>
        /// A batch audit file is used only when exactly one batch is loaded and its id is 0. With
        /// no batches, or with two or more, this returns null and batch audit entries are skipped.
        /// </summary>
        private AuditTrailService.IAuditTrailFile GetCurrentAuditTrailFile () {

            const short batchId = (short)0;

            if (BatchFiles.Count == 1 &&
                BatchFiles.Contains(batchId)) {

                return BatchFiles[batchId].AuditTrailFile;
            }

            return null;
        }

        /// <summary>
        /// Returns the method data set's audit file while editing is active, and null otherwise.
        /// </summary>
        private AuditTrailService.IAuditTrailFile GetMethodAuditTrailFile () {

            if (EditingMethod) {

                return MethodDataSet.AuditTrailFile;
            }

            return null;
        }
        

        /// <summary>
        /// Writes one audit entry per action string, each with the same entity details, the
        /// command's name, the current permission reason and the exception (null on success). For
        /// example, ActionStrings {"a","b"} gives two entries; a null or empty array falls back to
        /// the single ActionString and gives one.
        /// </summary>
        static public void AddAuditTrailEntry (

            ICompliance compliance,
            AuditTrailService.IAuditTrailFile iatf,
            ICommand cmd,
            string entityName,
            string entityRevisionNumber,
            string entityAppVersion,
            Exception ex)
        {
            var icc = cmd as IComplianceLightCommand;
            var iccex = cmd as IComplianceCommandEx;

            string[] ss = null;

            if (iccex != null) {

                ss = iccex.ActionStrings;
            }

            // The fallback reads icc.ActionString, so this path needs cmd to implement
            // IComplianceLightCommand.
            if (ss == null || ss.Length == 0) {

                ss = new string[] { icc.ActionString };
            }

            // The reason is read once, before the loop, so every entry written for this command
            // carries the same reason.
            var commandReason = compliance.CommandPermission.CommandReason;

            for (int i = 0; i < ss.Length; ++i) {

                iatf.AddEntry(entityName, entityRevisionNumber, entityAppVersion, icc.Name, ss[i], commandReason, ex);
            }
        }

        /// <summary>
        /// Reports MethodFile only when the caller asks about the method, editing is active and the
        /// method has a non-empty file path. An unsaved method, or a method=false request, reports
        /// BatchFile.
        /// </summary>
        public EntityType GetEntityType (bool method)
        {
            if (method &&
                EditingMethod &&
                !String.IsNullOrEmpty(MethodDataSet.GetMethodFilePath())) {

                return EntityType.MethodFile;
            }

            return EntityType.BatchFile;
        }

        /// <summary>
        /// These three getters read the batch that BatchFiles returns for 0 when at least one batch
        /// is loaded, and return null when none is.
        /// </summary>
        public string GetEntityName ()
        {
            if (0 < BatchFiles.Count) {

                return BatchFiles[0].BatchFilePath;
            }

            return null;
        }

        public string GetEntityRevisionNumber ()
        {
            if (0 < BatchFiles.Count) {

                return BatchFiles[0].CurrentRevisionNumber;
            }

            return null;
        }

        public string GetEntityAppVersion ()
        {
            if (0 < BatchFiles.Count) {

                return BatchFiles[0].CurrentAppVersion;
            }

            return null;
        }

        /// <summary>
        /// Returns the method's file path while editing, which may be null or empty for a method
        /// that has not been saved; when editing is off it returns null.
        /// </summary>
        public string GetMethodEntityName ()
        {
            if (EditingMethod) {

                return MethodDataSet.GetMethodFilePath();
            }

            return null;
        }

        /// <summary>
        /// Returns the method's app version whenever editing is active, whether or not the method
        /// has a file path.
        /// </summary>
        public string GetMethodEntityAppVersion ()
        {
            if (EditingMethod) {

                MethodDataSet.GetMethodFilePath();

                return MethodDataSet.AppVersion;
            }

            return null;
        }

        /// <summary>
        /// Unlike the app version, the revision number is returned only when the method has a
        /// non-empty file path, so an unsaved method yields null.
        /// </summary>
        public string GetMethodEntityRevisionNumber ()
        {
            if (EditingMethod &&
                !String.IsNullOrEmpty(MethodDataSet.GetMethodFilePath())) {

                return MethodDataSet.RevisionNumber;
            }

            return null;
        }

        /// <summary>
        /// Shared core of Invoke and BeginInvoke (which runs it on a worker thread). It checks
        /// compliance, raises CommandStart, runs the command through the undo history, logs
        /// activity and records audit entries. On failure it logs, writes failure audit entries and
        /// rethrows. CommandEnd is raised in every case. It does not check or change the running
        /// flag itself.
        /// </summary>
        private object _Invoke(ICommand cmd)
        {
            object result;
            AppCommandBase appCommand = cmd as AppCommandBase;
            CommandEventArgs commandEventArgs = new CommandEventArgs(cmd);

            // Declared outside the try so the catch block can reuse whatever entity details were
            // captured before the failure; they stay null if the exception came first.
            AuditTrailService.IAuditTrailFile batchFileAuditTrailFile = null;
            AuditTrailService.IAuditTrailFile methodFileAuditTrailFile = null;

            string entityName = null;
            string entityRevisionNumber = null;
            string entityAppVersion = null;

            string methodEntityName = null;
            string methodEntityRevisionNumber = null;
            string methodEntityAppVersion = null;

            try
            {
                // The pre-command check sits inside the try, so a refused permission still goes
                // through the catch (logging and audit entries) and raises CommandEnd.
                if (m_compliance != null)
                {
                    var complianceCommand = cmd as IComplianceCommand;
                    m_compliance.CommandPermission.CheckPreCommandCondition(complianceCommand);
                }

                // CommandStart is raised only after permission has been granted.
                OnCommandStart(commandEventArgs);

                // class name for current command
                var cmdTypeName = cmd.GetType().Name;

                // Running the command through the history is what makes it undoable; the history's
                // return value becomes this method's result.
                result = commandHistory.Invoke(cmd);

                // A null argument records a successful run; the catch path passes the exception
                // instead.
                appCommand.LogActivity(null);

                // Audit targets and entity details are read after the command has run, so a
                // command that opens, saves or renames a batch or method is recorded against its
                // new state.
                batchFileAuditTrailFile = GetCurrentAuditTrailFile();

                entityName = appCommand.EntityName;
                entityRevisionNumber = appCommand.EntityRevisionNumber;
                entityAppVersion = appCommand.EntityAppVersion;

                methodFileAuditTrailFile = GetMethodAuditTrailFile();

                methodEntityName = appCommand.MethodEntityName;
                methodEntityRevisionNumber = appCommand.MethodEntityRevisionNumber;
                methodEntityAppVersion = appCommand.MethodEntityAppVersion;

                // Save, save-as, sign, revoke-signature and report commands are matched by exact
                // class name and get no batch audit entry on success. Renaming one of those
                // classes would silently start auditing it.
                if (batchFileAuditTrailFile != null &&
                    cmdTypeName != "CmdSaveBatchTable" &&
                    cmdTypeName != "CmdSaveBatchTableAs" &&
                    cmdTypeName != "CmdSignBatchTable" &&
                    cmdTypeName != "CmdRevokeSignatureBatchTable" &&
                    cmdTypeName != "GenerateReport" &&
                    cmdTypeName != "GenerateMethodReport") {

                    AddAuditTrailEntry(this.m_compliance, batchFileAuditTrailFile, cmd, entityName, entityRevisionNumber, entityAppVersion, null);
                }

                // Clearing the method and saving it under a new name are excluded from method
                // audit entries on success, in the same name-based way.
                if (methodFileAuditTrailFile != null &&
                    cmdTypeName != "CmdMethodClear" &&
                    cmdTypeName != "CmdSaveMethodAs") {

                    AddAuditTrailEntry (this.m_compliance, methodFileAuditTrailFile, cmd, methodEntityName, methodEntityRevisionNumber, methodEntityAppVersion, null);
                }

            }
            catch (Exception ex)
            {
                // On failure the audit files are looked up again, because the earlier lookups may
                // not have run. The exclusion lists are not applied here, so a failed save or
                // report is still audited.
                Trace.WriteLine(ex, CatError);

                appCommand.LogActivity(ex);
                
                batchFileAuditTrailFile = GetCurrentAuditTrailFile ();
                if (batchFileAuditTrailFile != null) {

                    AddAuditTrailEntry (this.m_compliance, batchFileAuditTrailFile, cmd, entityName, entityRevisionNumber, entityAppVersion, ex);
                }

                methodFileAuditTrailFile = GetMethodAuditTrailFile ();
                if (methodFileAuditTrailFile != null) {

                    AddAuditTrailEntry (this.m_compliance, methodFileAuditTrailFile, cmd, methodEntityName, methodEntityRevisionNumber, methodEntityAppVersion, ex);
                }

                // A plain throw keeps the original stack trace for Invoke or EndInvoke to surface.
                throw;
            }
            finally
            {
                // Raised after the success or failure audit entries have been written.
                OnCommandEnd(commandEventArgs);
            }

            return result;
        }
        
        /// <summary>
        /// Asynchronous counterpart of Invoke. It runs _Invoke through the delegate's BeginInvoke,
        /// which depends on the delegate asynchronous pattern of the .NET Framework. BeforeCommand
        /// and AfterCommand are not raised on this path. The running flag stays set until EndInvoke
        /// is called, so callers must call EndInvoke to allow the next command.
        /// </summary>
        public IAsyncResult BeginInvoke(ICommand cmd, AsyncCallback callback, object asyncState)
        {
            if (m_commandRunning)
            {
                throw new ApplicationCommandException(Properties.Resources.ErrMsg_AnotherCommandIsRunning);
            }
            CommandHistory.InvokeCommand invoke = new CommandHistory.InvokeCommand(_Invoke);
            try
            {
                // The flag is set before the work is queued, so a second Begin/Invoke call made
                // right away is refused.
                m_commandRunning = true;
                return invoke.BeginInvoke(cmd, callback, asyncState);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // If queuing itself fails, no EndInvoke will follow, so the flag is reset here.
                m_commandRunning = false; // reset back to false after an exception
                throw;
            }
        }

        /// <summary>
        /// Recovers the original delegate through the runtime's AsyncResult to finish the call. Any
        /// exception from _Invoke is rethrown here, and the finally resets the running flag whether
        /// the command succeeded or not.
        /// </summary>
        public object EndInvoke(IAsyncResult result)
        {
            try
            {
                return ((CommandHistory.InvokeCommand)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
            }
            finally
            {
                m_commandRunning = false; // reset back to false
            }
        }

        /// <summary>
        /// Empties the undo and redo history; StartMethodEditing and EndMethodEditing rely on this.
        /// </summary>
        public void Clear()
        {
            commandHistory.Clear();
        }

        public bool CanUndo
        {
            get
            {
                return commandHistory.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                return commandHistory.CanRedo;
            }
        }

        /// <summary>
        /// Undo and Redo go straight to the history. They do not check the running flag and raise
        /// no command events, and no audit entries are written for them.
        /// </summary>
        public object Undo()
        {
            return commandHistory.Undo();
        }

        public object Redo()
        {
            return commandHistory.Redo();
        }

        /// <summary>
        /// Log listeners are kept by the command history, so they receive whatever it logs for
        /// commands run through it.
        /// </summary>
        public void RegisterLogListener(ILogListener listener)
        {
            commandHistory.RegisterLogListener(listener);
        }

        public void RevokeLogListener(ILogListener listener)
        {
            commandHistory.RevokeLogListener(listener);
        }

        #endregion // command execution (include undo/redo interface)
        #region script execution

        /// <summary>
        /// Creates an AsyncScript that compiles and runs script code through ScriptHost, pushes it
        /// on the running-script stack and returns it as the IAsyncResult. Completion is reported
        /// to callback, and the result must be collected with EndScript.
        /// </summary>
        public IAsyncResult BeginScript(string[] commandAssemblies,
                                        string[] referenceAssemblies,
                                        string[] imports,
                                        bool debug,
                                        string language,
                                        TextReader scriptCode,
                                        MarshalByRefObject customStub,
                                        AsyncCallback callback,
                                        object asyncState)
        {
            // BeginRun is called while the stack lock is held. A completion callback on another
            // thread then waits for the lock, so its Pop happens only after this Push.
            lock (m_asyncScriptStack)
            {
                try
                {
                    AsyncScript asyncScript = new AsyncScript(this, callback, asyncState);
                    asyncScript.BeginRun(commandAssemblies, referenceAssemblies, imports, debug, language, scriptCode, customStub);

                    m_asyncScriptStack.Push(asyncScript);

                    return asyncScript;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same pattern as the other overload, but the file is run with an already-created script
        /// engine on a delegate thread.
        /// </summary>
        public IAsyncResult BeginScript(IScriptEngine engine, string file, AsyncCallback callback, object asyncState)
        {
            lock (m_asyncScriptStack)
            {
                try
                {
                    AsyncScript asyncScript = new AsyncScript(this, callback, asyncState);
                    asyncScript.BeginRun(engine, file);

                    m_asyncScriptStack.Push(asyncScript);

                    return asyncScript;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
            }
        }

        /// <summary>
        /// Blocks until the script finishes, then returns its result, or null for the engine
        /// overload. Passing an IAsyncResult that BeginScript did not return throws
        /// NullReferenceException, because the cast then yields null.
        /// </summary>
        public object EndScript(IAsyncResult result)
        {
            return (result as AsyncScript).EndRun();
        }

        /// <summary>
        /// Pops the top entry, not necessarily the script passed in. With several scripts running,
        /// only the count stays accurate, and that count is all that RunningScript uses.
        /// </summary>
        internal void AsyncScriptEnd(AsyncScript script)
        {
            lock (m_asyncScriptStack)
            {
                m_asyncScriptStack.Pop();
            }
        }

        #endregion // script execution

        /// <summary>
        /// Subclass of the library's command history that exposes its capacity constructor to this
        /// class; it adds no behaviour of its own.
        /// </summary>
        internal class CommandHistory : Agilent.MassSpectrometry.CommandModel.CommandHistory
        {
            #region constructor

            internal CommandHistory(int capacity) : base(capacity) { }

            #endregion // constructor
        }

        /// <summary>
        /// IAsyncResult wrapper around one script run. It holds the inner async result, the
        /// function used to end it, and the caller's callback and state. Its completion callback
        /// removes it from the context's stack before notifying the caller.
        /// </summary>
        internal class AsyncScript : IAsyncResult
        {
            #region constructor

            private const string CatBase = "AppCommandContext.AsyncScript";
            private const string CatError = "[ERROR] AppCommandContext.AsyncScript";
            private const string CatVerbose = "[VERBOSE] AppCommandContext.AsyncScript";

            internal AsyncScript(AppCommandContext context, AsyncCallback callback, object state)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Constructor", CatVerbose);
                commandContext = context;
                asyncCallback = callback;
                asyncState = state;
            }

            #endregion // constructor

            #region destructor

            /// <summary>
            /// Dispose(bool) has an empty body, so the finalizer and the private Dispose only write
            /// trace output and suppress finalization.
            /// </summary>
            ~AsyncScript()
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finalizer", CatVerbose);
                Dispose(false);
            }

            private void Dispose()
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Dispose", CatVerbose);
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool disposing)
            {
            }

            #endregion // destructor

            #region IAsyncResult members

            public object AsyncState
            {
                get
                {
                    return asyncState;
                }
            }

            /// <summary>
            /// This and the other IAsyncResult members return null or false until BeginRun has
            /// stored the inner result, and forward to that result afterwards.
            /// </summary>
            public System.Threading.WaitHandle AsyncWaitHandle
            {
                get
                {
                    if (m_result == null) { return null; }
                    return m_result.AsyncWaitHandle;
                }
            }

            public bool CompletedSynchronously
            {
                // need to know the core result or
                // false as a default(prevent the user from bypassing async)
                get
                {
                    if (m_result == null) { return false; }
                    return m_result.CompletedSynchronously;
                }
            }

            public bool IsCompleted
            {
                get
                {
                    if (m_result == null) { return false; }
                    return m_result.IsCompleted;
                }
            }

            #endregion // IAsyncResult members

            #region AsyncScript members

            /// <summary>
            /// Packages the script inputs into ScriptParameters, with the temp folder as the output
            /// folder. It stores ScriptHost.EndRun as the function that later ends the run, then
            /// starts the run asynchronously with this object's own completion callback.
            /// </summary>
            internal void BeginRun(string[] commandAssemblies,
                                   string[] referenceAssemblies,
                                   string[] imports,
                                   bool debug,
                                   string language,
                                   TextReader scriptCode,
                                   MarshalByRefObject customStub)
            {
                ScriptParameters parameters = new ScriptParameters(customStub, commandContext, commandAssemblies, debug, language, scriptCode);
                parameters.ReferenceAssemblies = referenceAssemblies;
                parameters.Imports = imports;
                parameters.OutputFolder = AppConfiguration.TempFolder;
                m_endrun = ScriptHost.EndRun;
                m_result = ScriptHost.BeginRun(parameters, new AsyncCallback(AsyncCallback), asyncState);
            }

            /// <summary>
            /// The wrapped delegate runs engine.ExecuteFile with the captured engine and file,
            /// ignoring its own parameters, and it is started through the delegate's BeginInvoke.
            /// </summary>
            internal void BeginRun(IScriptEngine engine, string file)
            {
                Action<IScriptEngine, string> act = delegate(IScriptEngine e, string f)
                {
                    engine.ExecuteFile(file, null);
                };
                // Ending calls EndInvoke on the stored inner result, which rethrows any exception
                // from ExecuteFile, and then returns null because a file run has no result value.
                m_endrun = delegate(IAsyncResult r)
                {
                    act.EndInvoke(m_result);
                    return null;
                };
                m_result = act.BeginInvoke(engine, file, new AsyncCallback(AsyncCallback), asyncState);
            }

            /// <summary>
            /// Both BeginRun overloads set m_endrun and m_result, so EndRun must come after one of
            /// them.
            /// </summary>
            internal object EndRun()
            {
                return m_endrun(m_result);
            }

            /// <summary>
            /// Runs when the inner run finishes. It pops the context's script stack first, so
            /// RunningScript is already lower when the caller's callback runs, and it passes the
            /// wrapper, not the inner result, to that callback. Exceptions are traced and rethrown,
            /// and Dispose runs in every case.
            /// </summary>
            private void AsyncCallback(IAsyncResult result)
            {
                try
                {
                    commandContext.AsyncScriptEnd(this);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    try
                    {
                        if (asyncCallback != null) { asyncCallback(this); }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        throw;
                    }
                    finally
                    {
                        Dispose();
                    }
                }
            }

            #endregion // AsyncScript members

            #region field

            private AppCommandContext commandContext;
            private AsyncCallback asyncCallback;
            private object asyncState;
            private IAsyncResult m_result;
            private Func<IAsyncResult, object> m_endrun;

            #endregion // field
        }

        /// <summary>
        /// Delegate type for the two LargeDataSetChange events; it uses plain EventArgs.
        /// </summary>
        public delegate void LargeDataSetChangeEventHandler(object sender, EventArgs e);

        #region field

        /// <summary>
        /// The data sets, history, handler set and compliance object are all owned here and
        /// disposed by Dispose. methodDataSet is non-null only between StartMethodEditing and
        /// EndMethodEditing.
        /// </summary>
        private EventHandlerSet eventHandlerSet;
        private CommandHistory commandHistory;
        /// <summary>
        /// One entry per script that has started and whose completion callback has not yet run; the
        /// stack itself is used as the lock for all access.
        /// </summary>
        private Stack<AsyncScript> m_asyncScriptStack;
        private BatchDataSet batchDataSet;
        private MethodDataSet methodDataSet;
        private ICompliance m_compliance;
        private INumericFormat m_numberFormat;
        /// <summary>
        /// Guards method-editing transitions, batch state changes and disposal; it is exposed to
        /// the assembly through LockObject.
        /// </summary>
        private object lockObject = new object();
        /// <summary>
        /// Set by Invoke and BeginInvoke and cleared by Invoke's finally, EndInvoke, or a failed
        /// BeginInvoke. It is read and written without a lock.
        /// </summary>
        private bool m_commandRunning;

        #endregion field
    }
}
