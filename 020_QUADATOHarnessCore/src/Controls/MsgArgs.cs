/*
 * Carries a message key and its text arguments, stored according to the constructor used and
 * returned as one string array by Args.
 */
namespace QUADATO.Harness.Core.Controls
{
   public class MsgArgs
   {
      private string _key;
      private string _arg0;
      private string[] _args;

      public MsgArgs(string key)
      {
         _key = key;
         _arg0 = null;
         _args = null;
      }

      public MsgArgs(string key, string arg0)
      {
         _key = key;
         _arg0 = arg0;
         _args = null;
      }

      public MsgArgs(string key, string[] args)
      {
         _key = key;
         _arg0 = null;
         _args = args;
      }

      /// <summary>Arguments of any type (024's messages pass names as objects); each is kept as its text.</summary>
      public MsgArgs(string key, params object[] args)
      {
         _key = key;
         _arg0 = null;
         // A null args array becomes an empty one, and null elements stay null rather than
         // becoming text.
         _args = System.Array.ConvertAll(args ?? new object[0], a => a?.ToString());
      }

      public string Key
      {
         get { return _key; }
      }
      public string[] Args
      {
         // The array form takes precedence, then a lone arg0 wrapped in a one-element array, and
         // otherwise an empty array, so Args never returns null.
         get
         {
            if (_args != null)
            {
               return _args;
            }

            if (_arg0 != null)
            {
               return new string[] { _arg0 };
            }

            return new string[] { };
         }
      }
   }
}
