using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// One step of a MultiStepProgress: its share of the whole (0..1), the number of sub-steps it
    /// takes, and whether it shows an endless (marquee) bar instead.
    /// </summary>
    public class MultiStepProgressStep
    {
        public float PartOfOverallProcess { get; set; }

        public int Steps { get; set; }

        public bool IsMarquee { get; set; }

        internal int Done { get; set; }
    }

    /// <summary>
    /// Progress of a job made of steps: StartStep begins a step, AddStep advances it by one
    /// sub-step, and the whole is shown on the program's IProgress (from the IoC container).
    /// </summary>
    public class MultiStepProgress
    {
        private readonly List<MultiStepProgressStep> _steps;
        private readonly IProgress _progress;
        private int _current = -1;
        private bool _begun;

        public MultiStepProgress(IEnumerable<MultiStepProgressStep> steps)
        {
            _steps = (steps ?? Enumerable.Empty<MultiStepProgressStep>()).ToList();
            _progress = SimpleIoCContainer.GetInstance<IProgress>();
        }

        public MultiStepProgressStep this[int index]
        {
            get { return _steps[index]; }
        }

        public bool IsCanceled
        {
            get { return _progress != null && _progress.IsCancelled; }
        }

        /// <summary>The whole job done, 0..1.</summary>
        public float Value
        {
            get
            {
                float value = 0;
                for (int i = 0; i < _steps.Count && i <= _current; i++)
                {
                    MultiStepProgressStep s = _steps[i];
                    if (i < _current)
                    {
                        value += s.PartOfOverallProcess;
                    }
                    else if (!s.IsMarquee && s.Steps > 0)
                    {
                        value += s.PartOfOverallProcess * Math.Min(1f, (float)s.Done / s.Steps);
                    }
                }
                return Math.Min(1f, value);
            }
        }

        /// <summary>Starts the step with its caption (and, when given, a new caption of the whole job).</summary>
        public void StartStep(int index, string caption, string overallCaption = null)
        {
            _current = index;
            _steps[index].Done = 0;
            if (_progress == null)
            {
                return;
            }
            if (!_begun || overallCaption != null)
            {
                _progress.BeginProgress(overallCaption ?? caption, true);
                _begun = true;
            }
            _progress.DoProgress(Value, caption);
        }

        /// <summary>One sub-step of the current step is done.</summary>
        public void AddStep()
        {
            if (_current < 0 || _current >= _steps.Count)
            {
                return;
            }
            _steps[_current].Done++;
            if (_progress != null)
            {
                _progress.DoProgress(Value, null);
            }
        }

        /// <summary>Stops the progress (as <see cref="End"/>), e.g. when the work is broken off.</summary>
        public void Stop() => End();

        public void End()
        {
            if (_progress != null && _begun)
            {
                _progress.EndProgress();
                _begun = false;
            }
        }
    }

    /// <summary>
    /// Sets a value for the time of a using block: Set stores the old value (getter), sets the new one,
    /// and Dispose puts the old one back.
    /// </summary>
    public sealed class UsingSetter<T> : IDisposable
    {
        private readonly T _old;
        private readonly Action<T> _setter;
        private bool _disposed;

        private UsingSetter(T old, Action<T> setter)
        {
            _old = old;
            _setter = setter;
        }

        public static UsingSetter<T> Set(T value, Func<T> getter, Action<T> setter)
        {
            var result = new UsingSetter<T>(getter(), setter);
            setter(value);
            return result;
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                _setter(_old);
            }
        }
    }

    /// <summary>
    /// Marks a parameter, return value, field or property that is never null (an annotation for readers
    /// and tools).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>Annotation: the items of the marked sequence are never null.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ItemNotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a parameter, return value, field or property that may be null (an annotation for readers and tools).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class MaybeNullAttribute : Attribute
    {
    }
}

namespace QUADATO.Harness.Common.Events
{
    /// <summary>Progress (0..1) that a handler may cancel.</summary>
    public class CancelableProgressEventArgs : EventArgs
    {
        public CancelableProgressEventArgs(float progress)
        {
            Object = progress;
        }

        public float Object { get; set; }

        public bool Cancel { get; set; }
    }

    public delegate void CancelableProgressHandler(object sender, CancelableProgressEventArgs e);

    /// <summary>An event about a value that a handler may cancel.</summary>
    public class CancelableEventArgs<T> : EventArgs
    {
        public CancelableEventArgs(T value)
        {
            Object = value;
        }

        public T Object { get; set; }

        public bool Cancel { get; set; }
    }
}

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>The open list of a graph search: Put adds a node, Take gives the next one (default when empty).</summary>
    public interface IOpenList<T>
    {
        void Put(T item);

        T Take();

        int Count { get; }
    }

    /// <summary>Open list of a breadth-first search (first in, first out).</summary>
    public class OpenListBFS<T> : IOpenList<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();

        public void Put(T item)
        {
            _queue.Enqueue(item);
        }

        public T Take()
        {
            return _queue.Count > 0 ? _queue.Dequeue() : default(T);
        }

        public int Count
        {
            get { return _queue.Count; }
        }
    }
}
