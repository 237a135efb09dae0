/*
 * A WPF dialog asks for a user name and password to authenticate against a host, and shares its
 * outcome through the JalteviaWebAuthData passed to the constructor. The OK button or Return in an
 * edit box sets DialogOk to true; Cancel or Escape sets it to false; both then close the window.
 * The Closed handler then copies the typed credentials into that same object.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Quadato.IdentityClient.Core.Localization;

namespace Quadato.IdentityClient.Core
{
    /// <summary>
    /// Interaction logic for JalteviaWebAuthWindow.xaml
    /// </summary>
    public partial class JalteviaWebAuthWindow : Window
    {
        private readonly JalteviaWebAuthData m_authData;

        public JalteviaWebAuthWindow( JalteviaWebAuthData authData ) 
            : base()
        {
            InitializeComponent();

            m_authData = authData;
            tbInfo.Text = GetInfoText();
        }

        /// <summary>
        /// DialogOk is set before Close, so the flag is in place by the time the Closed handler
        /// runs.
        /// </summary>
        private void OnCancel()
        {
            if (m_authData != null)
            {
                m_authData.DialogOk = false;
            }
            Close();
        }

        private void OnOk()
        {
            if (m_authData != null)
            {
                m_authData.DialogOk = true;
            }
            Close();
        }

        private void EditBox_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key)
            { 
                OnOk();
            }
        }

        private void JalteviaWebAuthWindow_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Escape == e.Key)
            {
                OnCancel();
            }
        }

        private void JalteviaWebAuthWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            tbUserName.Focus();
        }

        private void JalteviaWebAuthWindow_OnClosed(object sender, EventArgs e)
        {
            if( null == m_authData )
            {
                return;
            }

            // Credentials are copied on every close, including Cancel and Escape, so callers must
            // check DialogOk before using them.
            m_authData.UserName = tbUserName.Text;
            m_authData.Password = tbPassword.Password;
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            OnCancel();
        }

        private void BtnOK_OnClick(object sender, RoutedEventArgs e)
        {
            OnOk();
        }

        private string GetInfoText()
        {
            // The realm line is added only when Realm has non-whitespace text.
            return 
                string.Format(Localization.Resources.IDS_AUTHENTICATION_INFO, GetHostName()) + 
                (string.IsNullOrWhiteSpace(m_authData.Realm) ? string.Empty : string.Format("\n" + Localization.Resources.IDS_AUTHENTICATION_REALM, m_authData.Realm));
        }

        private string GetHostName()
        {
            // Port 80 is omitted: "host" with port 8080 gives "host:8080", with port 80 just
            // "host".
            return m_authData.HostName + (m_authData.Port != 80 ? ":" + m_authData.Port.ToString() : string.Empty);
        }
    }
}
