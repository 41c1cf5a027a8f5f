/*
 * Deep-copies an object graph through reflection. Each object is recreated with its parameterless
 * constructor and its public writable properties are copied: simple values, enums and byte arrays
 * are assigned as they are, lists are rebuilt element by element, and other values are cloned
 * recursively. Clone starts InternalClone at depth zero, which hands off to
 * InternalCloneProperties, CloneListProperty and CloneListElements. With parallel cloning, list
 * elements run on tasks until the nesting reaches ParallelRecursionDepth, and every task is
 * recorded in a shared list under a lock that Clone waits on. Objects without a parameterless
 * constructor, XmlNodes and array-valued list properties come out as null in the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities
{
    internal class ObjectCloner
    {
        /// <summary>
        /// Fixed at 4 by the constructor. List elements get their own task only while the current
        /// depth is below this value, so task nesting goes at most four levels deep.
        /// </summary>
        private readonly int parallelRecursionDepth;
        /// <summary>
        /// Holds every task started by CloneListElementAsync anywhere in the graph. It is written
        /// from several threads, so each access goes through syncRoot.
        /// </summary>
        private readonly List<Task> tasks;
        private readonly object syncRoot = new object();

        internal ObjectCloner()
        {
            this.tasks = new List<Task>();
            this.parallelRecursionDepth = 4;
        }

        internal int ParallelRecursionDepth
        {
            get { return this.parallelRecursionDepth; }
        }

        /// <summary>
        /// Depth starts at 0. The final wait means no element is still being filled in by a task
        /// when the graph is returned.
        /// </summary>
        internal object Clone(object sourceObj, bool useParallelCloning = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            var obj = this.InternalClone(sourceObj, useParallelCloning, cancellationToken, 0);
            this.WaitForAll(this.tasks);
            return obj;
        }

        private IList CloneListElements(IList sourceList, IList targetList, bool useParallelCloning, CancellationToken cancellationToken, int currentParallelRecursionDepth)
        {
            // There is one slot per element. resultArray keeps null where an element was cloned
            // inline, and clonedObjects keeps copies by index so order survives out-of-order task
            // completion.
            var resultArray = new Task[sourceList.Count];
            var clonedObjects = new object[sourceList.Count];
            var i = 0;
            if (sourceList.Count == 0)
            {
                return targetList;
            }

            // Select is lazy, so each element is cloned or handed to a task as the loop pulls it.
            // The index makes each task write only to its own slot.
            foreach (var task in sourceList.Cast<object>().Select((obj, index) => this.CloneListElementAsync(clonedObjects, obj, index, useParallelCloning, cancellationToken, currentParallelRecursionDepth)))
            {
                if (task != null)
                {
                    resultArray[i] = task;
                }

                i++;
            }

            // Waits only on this list's tasks, so every slot is filled before the copies are
            // appended in source order. For example, source [a, b] gives target [clone(a),
            // clone(b)] even if b finishes first.
            this.WaitForAll(resultArray);
            foreach (var clonedListElement in clonedObjects)
            {
                targetList.Add(clonedListElement);
            }

            return targetList;
        }

        private Task CloneListElementAsync(IList<object> clonedObjects, object listElement, int index, bool useParallelCloning, CancellationToken cancellationToken, int currentParallelRecursionDepth)
        {
            Task task = null;
            // These types are copied by value or are strings, so the element itself is stored
            // without cloning.
            if (listElement is string || listElement is int || listElement is long || listElement is double || listElement is bool || listElement is DateTime)
            {
                clonedObjects[index] = listElement;
            }
            else if (currentParallelRecursionDepth < this.parallelRecursionDepth && useParallelCloning)
            {
                // Below the limit, each element is cloned on its own task one level deeper. With
                // the limit of 4, lists reached at depths 0 to 3 spawn tasks, and those reached at
                // depth 4 clone inline.
                task = Task.Factory.StartNew(() =>
                {
                    var clone = this.InternalClone(listElement, true, cancellationToken, currentParallelRecursionDepth + 1);
                    clonedObjects[index] = clone;
                }, cancellationToken);
                // Worker tasks add to the shared list concurrently, hence the lock.
                lock (this.syncRoot)
                {
                    this.tasks.Add(task);
                }
            }
            else
            {
                // The inline path keeps the same depth, since no new task level was opened.
                var clone = this.InternalClone(listElement, useParallelCloning, cancellationToken, currentParallelRecursionDepth);
                clonedObjects[index] = clone;
            }

            return task;
        }

        private IList CloneListProperty(object sourceObj, PropertyInfo sourceProperty, bool useParallelCloning, CancellationToken cancellationToken, int currentParallelRecursionDepth)
        {
            var sourceList = (IList)sourceProperty.GetValue(sourceObj, null);
            IList targetList = null;

            if (sourceList != null)
            {
                try
                {
                    // A fresh empty instance of the runtime type, not the declared property type,
                    // receives the copied elements. A null source list stays null.
                    targetList = Activator.CreateInstance(sourceList.GetType()) as IList;
                }
                catch (MissingMethodException)
                {
                    // A list type without a parameterless constructor, such as an array, is cloned as null.
                    return null;
                }

                if (targetList != null)
                {
                    targetList = this.CloneListElements(sourceList, targetList, useParallelCloning, cancellationToken, currentParallelRecursionDepth);
                }
            }

            return targetList;
        }

        private object InternalClone(object sourceObj, bool useParallelCloning, CancellationToken cancellationToken, int currentParallelRecursionDepth)
        {
            if (sourceObj == null)
            {
                return null;
            }

            // Cancellation is checked here once per object and again per property, so a cancel
            // stops the walk at the next object or property.
            cancellationToken.ThrowIfCancellationRequested();

            if (sourceObj is XmlNode)
            {
                // Cloning of XmlNodes is not supported.
                return null;
            }

            // Value types without writable properties are copied by value.
            if (sourceObj is ValueType && !sourceObj.GetType().GetProperties().Any(p => p.CanWrite))
            {
                return sourceObj;
            }

            object clonedObj;
            try
            {
                // Types without a public parameterless constructor yield null in place of a copy
                // instead of an exception.
                clonedObj = Activator.CreateInstance(sourceObj.GetType());
            }
            catch (MissingMethodException)
            {
                return null;
            }

            return this.InternalCloneProperties(sourceObj, clonedObj, useParallelCloning, cancellationToken, currentParallelRecursionDepth);
        }

        private object InternalCloneProperties(object sourceObject, object clonedObject, bool useParallelCloning, CancellationToken cancellationToken, int currentParallelRecursionDepth)
        {
            // Properties are matched by name, which works because the clone has the same type as
            // the source.
            var clonedObjectProperties = clonedObject.GetType().GetProperties().ToDictionary(p => p.Name, p => p);
            var propertiesToCopy = sourceObject.GetType().GetProperties().Where(p => p.CanWrite);
            foreach (var sourceProperty in propertiesToCopy)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // This test must come before the IList test. byte[] implements IList, and
                // CloneListProperty cannot create an array, so it would return null. Source and
                // copy share the same array instance.
                if (sourceProperty.PropertyType == typeof(byte[]))
                {
                    clonedObjectProperties[sourceProperty.Name].SetValue(clonedObject, sourceProperty.GetValue(sourceObject, null), null);
                }
                else if (sourceProperty.PropertyType.GetInterfaces().Contains(typeof(IList)) || sourceProperty.GetValue(sourceObject, null) is IList)
                {
                    // Both the declared type and the runtime value are tested. This still catches
                    // a list held in a property typed object, or one declared as IList itself,
                    // whose GetInterfaces does not include IList.
                    clonedObjectProperties[sourceProperty.Name].SetValue(clonedObject, this.CloneListProperty(sourceObject, sourceProperty, useParallelCloning, cancellationToken, currentParallelRecursionDepth), null);
                }
                else if (sourceProperty.PropertyType == typeof(string) ||
                         sourceProperty.PropertyType == typeof(int) ||
                         sourceProperty.PropertyType == typeof(bool) ||
                         sourceProperty.PropertyType == typeof(long) ||
                         sourceProperty.PropertyType == typeof(DateTime) ||
                         sourceProperty.PropertyType == typeof(double) ||
                         (sourceProperty.PropertyType == typeof(object) && sourceProperty.GetValue(sourceObject, null) is string ||
                         sourceProperty.PropertyType.IsEnum))
                {
                    // An object-typed property reaches this branch only when it holds a string.
                    // Other object-typed values fall through to recursive cloning.
                    clonedObjectProperties[sourceProperty.Name].SetValue(clonedObject, sourceProperty.GetValue(sourceObject, null), null);
                }
                else
                {
                    var sourcePropertyValue = sourceProperty.GetValue(sourceObject, null);
                    // Nested objects are cloned at the same depth; only list elements moved onto
                    // new tasks raise it.
                    clonedObjectProperties[sourceProperty.Name].SetValue(clonedObject, this.InternalClone(sourcePropertyValue, useParallelCloning, cancellationToken, currentParallelRecursionDepth), null);
                }
            }

            return clonedObject;
        }

        private void WaitForAll(IEnumerable<Task> tasksToWait)
        {
            try
            {
                // Null entries stand for elements cloned inline and are dropped before waiting.
                var tasksToComplete = tasksToWait.Where(t => t != null).ToArray();
                Task.WaitAll(tasksToComplete);

                lock (this.syncRoot)
                {
                    // Completed tasks are removed so later waits skip them. This step runs only
                    // when no task failed.
                    this.tasks.RemoveAll(t => t != null && t.Status == TaskStatus.RanToCompletion);
                }
            }
            catch (AggregateException aggregateException)
            {
                // OperationCanceledException are a valid exception for stopping the cloning operation
                // Try to filter all OperationCanceledExceptions to get the root exception.
                var rootExceptions = aggregateException.InnerExceptions
                    .Select(innerException => new { innerException, canceledException = innerException as OperationCanceledException })
                    .Where(a => a.canceledException == null)
                    .Select(a => a.innerException);

                // The first failure that is not a cancellation is logged and rethrown. If every
                // failure was a cancellation, nothing is thrown and the caller continues with the
                // slots that were filled.
                foreach (var ex in rootExceptions)
                {
                    Diagnostics.Trace.Log.Exception(ex);
                    throw ex; 
                }
            }
        }
    }
}
