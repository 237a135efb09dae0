/*
 * Dialog operator whose dialog is a caller-supplied delegate. The delegate receives the data
 * object by reference, may edit or replace it, and whatever ends up in Args.data becomes the
 * selected input.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public class OpInputDialogWithArgs<TInput> : OpInputDialogBase
        where TInput : Input
    {
        #region Private member constants

        private Args _args;

        #endregion

        #region Nested classes and delegates

        /// <summary>
        /// The ref parameter lets the callback assign a new TInput that the operator then returns.
        /// </summary>
        public delegate DialogResult ShowDialogDelegate(ref TInput data);

        public class Args
        {
            public ShowDialogDelegate showDialog;
            public TInput data;
        }

        #endregion

        #region Construction

        public OpInputDialogWithArgs(ICommand requestor, Args args)
            : base(requestor)
        {
            _args = args;
        }

        #endregion

        protected override DialogResult ShowDialog()
        {
            // Passing the field by ref writes any replacement made by the delegate straight back
            // into _args.data.
            return _args.showDialog(ref _args.data);
        }

        protected override Input GetSelectedInput()
        {
            return _args.data;
        }
    }
}
