/*
 * Represents a tree name item whose text is a serialized Uvp: a property data collector followed
 * by a chain of processors that turns the property value into a string. The constructor
 * deserializes the text and wraps each processor for the API; the list is then held in a
 * BindingList whose change events check each addition against its neighbours and cut the chain
 * after a deletion. Every accepted change, including a processor's own property change, rebuilds
 * the Uvp's processors and reserializes it into the item text.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Uvp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.Settings.Common
{
    public class UvPropertyTreeNameItem : ApiTreeNameItem
    {
        private Uvp _uvp;
        /// <summary>
        /// Set while this class edits _processors itself, so OnProcessorListChanged returns at once
        /// instead of checking or rewriting a partial list.
        /// </summary>
        private bool _disableEventFiring;
        private Type _propertyReturnType;
        private BindingList<ApiUvProcessor> _processors;

        public string PropertyName { get; }
        public IList<ApiUvProcessor> Processors
        {
            get
            {
                if(_processors == null)
                {
                    _processors = new BindingList<ApiUvProcessor>();
                    _processors.RaiseListChangedEvents = true;
                    _processors.ListChanged += (sender, e) => OnProcessorListChanged(sender, e);
                }
                return _processors;
            }
        }

        internal UvPropertyTreeNameItem(string text, string propertyName) : base(ApiTreeNameItemType.UvProperty, text)
        {
            PropertyName = propertyName;
            _uvp = Uvp.Deserialize(ItemText);
            _propertyReturnType = _uvp.DataCollector.ReturnType;
            // A ValueHolder result is treated as string for chaining, so the first processor must
            // then take a string.
            if (_propertyReturnType == typeof(ValueHolder))
            {
                _propertyReturnType = typeof(string);
            }
            var tmpList = new List<ApiUvProcessor>();
            foreach(var processor in _uvp.UvProcessors)
            {
                var tmpProcessor = ApiProcessorFactory.GetUvProcessor(processor);
                // This subscription makes later edits to an existing processor rewrite the item
                // text.
                tmpProcessor.PropertyChanged += (sender, e) => OnProcessorChanged();
                tmpList.Add(tmpProcessor);
            }
            _processors = new BindingList<ApiUvProcessor>(tmpList);
            _processors.RaiseListChangedEvents = true;
            _processors.ListChanged += (sender, e) => OnProcessorListChanged(sender, e);
        }

        public void AddSequenceOfProcessors(IList<ApiUvProcessor> processors)
        {
            // Chaining starts from the last processor's output, or from the property type when the
            // list is empty. For example, a DateTime property with DateTime-to-int then
            // int-to-string passes; in reverse order it fails at processor 1.
            var previousOutputType = _processors.Any() ? _processors.Last().OutputType : _propertyReturnType;
            ApiUvProcessor newProcessor = null;
            for (int i = 0; i < processors.Count; i++)
            {
                newProcessor = processors[i];
                if (newProcessor.InputType != previousOutputType)
                {
                    throw new ArgumentException($"Not supported input type of {i + 1}. processor. " +
                        $"Must match with the output type of the previous processor ({previousOutputType.ToString()}).");
                }
                previousOutputType = newProcessor.OutputType;
            }
            // An empty input list leaves newProcessor null and adds nothing.
            if (newProcessor != null && newProcessor.OutputType != typeof(string))
            {
                throw new ArgumentException("Not supported output type of the last processor. Must be string.");
            }
            // Suppression stops each addition being checked alone, where an intermediate item
            // would fail the string rule for the last position; handlers are subscribed in this
            // loop because the suppressed handler skips that, and the text is rewritten once
            // afterwards.
            _disableEventFiring = true;
            foreach (var processor in processors)
            {
                _processors.Add(processor);
                processor.PropertyChanged += (s, arg) => OnProcessorChanged();
            }
            _disableEventFiring = false;
            OnProcessorChanged();
        }

        private void OnProcessorListChanged(object sender, ListChangedEventArgs e)
        {
            if(_disableEventFiring) { return; }

            var processors = sender as IList<ApiUvProcessor>;    
            if(e.ListChangedType == ListChangedType.ItemAdded)
            {
                var newProcessor = processors[e.NewIndex];
                // An added item must fit both neighbours, and at the ends the property type and
                // string output; a misfit is removed again before the exception is thrown.
                if (e.NewIndex > 0 && 
                    newProcessor.InputType != processors[e.NewIndex - 1].OutputType)
                {
                    throw RemoveRejected(e.NewIndex, "Not supported input type of processor. Must match with the output type of the previous processor (" 
                        + processors[e.NewIndex - 1].OutputType.ToString() + ").");
                }
                if (e.NewIndex < processors.Count - 1 && 
                    newProcessor.OutputType != processors[e.NewIndex + 1].InputType)
                {
                    throw RemoveRejected(e.NewIndex, "Not supported output type of processor. Must match with the input type of the next processor (" 
                        + processors[e.NewIndex + 1].InputType.ToString() + ").");
                }
                if(e.NewIndex == 0 && newProcessor.InputType != _propertyReturnType)
                {
                    throw RemoveRejected(e.NewIndex, "Not supported input type of the first processor. Must match with the output type of the property (" 
                        + _propertyReturnType.ToString() + ").");
                }
                if(e.NewIndex == processors.Count - 1 && newProcessor.OutputType != typeof(string))
                {
                    throw RemoveRejected(e.NewIndex, "Not supported output type of the last processor. Must be string.");
                }
                newProcessor.PropertyChanged += (s, arg) => OnProcessorChanged();                
            }
            else if(e.ListChangedType == ListChangedType.ItemDeleted)
            {
                _disableEventFiring = true;
                // NewIndex holds the removed item's index; everything from there to the end is
                // dropped because those inputs were chained to it. For example, deleting B from A,
                // B, C, D leaves only A.
                for (int i = processors.Count - 1; i >= e.NewIndex; i--)
                {
                    _processors.RemoveAt(i);
                }
                _disableEventFiring = false;

                // An emptied list has no last processor to check.
                var lastOutputType = _processors.Any() ? _processors.Last().OutputType : typeof(string);
                // The cut list stays in place even when this check throws.
                if(lastOutputType != typeof(string))
                {
                    throw new ArgumentException("Not supported output type of the last processor. Must be string.");
                }
            }
            OnProcessorChanged();
        }

        /// <summary>
        /// Returns the exception rather than throwing it, so callers write throw
        /// RemoveRejected(...) with the list already restored.
        /// </summary>
        private ArgumentException RemoveRejected(int index, string message)
        {
            _disableEventFiring = true;
            _processors.RemoveAt(index);
            _disableEventFiring = false;
            return new ArgumentException(message);
        }

        internal void OnProcessorChanged([CallerMemberName] string propertyName = null)
        {
            // The Uvp's processors are replaced wholesale from the current list, and its
            // serialized form becomes the item text.
            _uvp.ClearUvProcessors();
            foreach (var processor in Processors)
            {
                _uvp.AddUvProcessorFromApi(processor.ToHarnessProcessor());
            }
            _itemText = _uvp.Serialize();
            OnTreeNameItemChanged();
        }
    }
}
