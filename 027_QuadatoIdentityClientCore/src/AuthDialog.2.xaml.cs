/*
 * Carries one request to the authentication dialog: the operation to perform, the URL to load, and
 * the completion source that receives the redirect's query string or a cancellation.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Baml2006;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Quadato.IdentityClient.Core
{
    public class AuthDialogData
    {
        public AuthDialogOperation operation { get; set; }
        public string strUrl { get; set; }
        public TaskCompletionSource<string> completionSource { get; set; }
    }
}
