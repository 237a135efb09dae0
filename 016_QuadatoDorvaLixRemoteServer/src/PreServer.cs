/*
 * Exposes a remotable front end that turns client requests into calls on an injected
 * IRemotingSynchronizer: plain actions, actions with string dictionaries, object selection, and
 * getting or setting the synchronization mode. Each action-style request clears and fills a reused
 * input calling context with an operation type and parameters, and flags it valid only around
 * Execute. It then reads RESULT and EXCEPTION back from a reused output context. The numeric
 * RESULT is mapped onto a kResponse code, and the EXCEPTION text becomes the response message.
 * Each Ext method returns a QuadatoResponse that starts as InvalidAction, while its plain twin
 * returns only the code.
 */
using Quadato.DorvaLix.Remoting;
using Quadato.DorvaLix.ApplicationFramework;
namespace Quadato.DorvaLix.RemoteServer
{
    /// <summary>
    /// Deriving from MarshalByRefObject means remote clients call this instance through a proxy
    /// instead of receiving a serialized copy.
    /// </summary>
    public class PreServer : System.MarshalByRefObject, IQuadatoRemoting
    {
        /// <summary>
        /// When null, every synchronizer-backed method skips its work and returns the preset
        /// InvalidAction.
        /// </summary>
        private IRemotingSynchronizer m_pRemotingSynchronizer;
        /// <summary>
        /// Both contexts are allocated once and shared by all requests; each action-style method
        /// clears both before filling the input, so no parameters carry over from the previous
        /// request.
        /// </summary>
        private RemotingCallingContext m_pRemotingDataIn;
        /// <summary>
        /// Passed by ref to Execute, so the synchronizer may replace this instance; the null check
        /// after Execute covers a replacement with null.
        /// </summary>
        private RemotingCallingContext m_pRemotingDataOut;
        /// <summary>
        /// A null synchronizer is accepted here and only shows up later as InvalidAction responses.
        /// </summary>
        public PreServer(IRemotingSynchronizer pRemotingSynchronizer)
        {
            m_pRemotingSynchronizer = pRemotingSynchronizer;
            m_pRemotingDataIn = new RemotingCallingContext();
            m_pRemotingDataOut = new RemotingCallingContext();
        }

        ~PreServer()
        {
        }

        public QuadatoResponse CallActionExt(string strFullAction)
        {
            QuadatoResponse quadatoResponse = new QuadatoResponse();
            // This preset code is what the caller gets when no synchronizer is set.
            quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;

            if (m_pRemotingSynchronizer != null)
            {
                try
                {
                    m_pRemotingDataIn.Clear();
                    m_pRemotingDataOut.Clear();

                    //wenn fullAction "quit" ist, spezielles Verhalten!
                    if (0 == string.Compare(strFullAction, "quit", true))
                    {
                        // The match ignores case, so "QUIT" also lands here, and no ACTION
                        // parameter is added for it.
                        m_pRemotingDataIn.m_strOperationType = "quit";
                    }
                    else
                    {
                        // Any other text is passed unchanged under ACTION as a CallAction
                        // operation.
                        m_pRemotingDataIn.AddParameter("ACTION", strFullAction);
                        m_pRemotingDataIn.m_strOperationType = "CallAction";
                    }

                    // The input carries the valid flag only while Execute runs; the flag is
                    // cleared once Execute returns normally.
                    m_pRemotingDataIn.SetValid(true);
                    // Execute's code stands unless a valid output with a RESULT refines it below.
                    quadatoResponse.m_kResponse = m_pRemotingSynchronizer.Execute(m_pRemotingDataIn, ref m_pRemotingDataOut);
                    m_pRemotingDataIn.SetValid(false);

                    string strResult = "";

                    // RESULT is read only when Execute reported success and the output context
                    // exists and is valid; otherwise the code from Execute is returned as is.
                    if (quadatoResponse.m_kResponse == Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull
                             && m_pRemotingDataOut != null
                             && m_pRemotingDataOut.IsValid())
                    {
                        m_pRemotingDataOut.GetParameter("RESULT", ref strResult);
                        // Non-numeric text such as "abc" makes Convert.ToInt32 throw
                        // FormatException, which the catch turns into ActionNotSuccessfull; a null
                        // string converts to 0.
                        int iResult = System.Convert.ToInt32(strResult);
                        // Example: "1" gives Successfull, "2" gives ActionNotSuccessfull and "0"
                        // gives InvalidAction. Any other number, such as 5, leaves the Successfull
                        // from Execute unchanged.
                        switch (iResult)
                        {
                            case 0: //Ctl_kAction::GoOn:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;
                                break;
                            case 1: //Ctl_kAction::ActionFinished:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull;
                                break;
                            case 2: //Ctl_kAction::ActionError:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                                break;
                        }
                    }
                    // The EXCEPTION text is read whatever the outcome, so a failed Execute still
                    // hands its message to the caller.
                    m_pRemotingDataOut.GetParameter("EXCEPTION", ref strResult);
                    quadatoResponse.m_strMessage = strResult;
                }
                catch (System.Exception e)
                {
                    Quadato.DorvaLix.Base.BaseException ex = new Quadato.DorvaLix.Base.BaseException(e.Message, Quadato.DorvaLix.Base.MessageLevel.Error);
                    ex.FixMessage();
                    // Any exception in the sequence, including a bad RESULT, is reported as
                    // ActionNotSuccessfull with the exception text as the message.
                    quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                    quadatoResponse.m_strMessage = e.Message;
                }
            }

            return quadatoResponse;
        }//CallActionExt()

        /// <summary>
        /// Drops the message and returns only the mapped code.
        /// </summary>
        public kResponse CallAction(string strFullAction)
        {
            return CallActionExt(strFullAction).m_kResponse;
        }//CallAction()

        /// <summary>
        /// Hands the mode to SetTemporarySynchronizationMode, then runs through the single-argument
        /// CallActionExt, so it shares that method's quit handling and RESULT mapping.
        /// </summary>
        public QuadatoResponse CallActionExt(string strFullAction, SynchronizationMode nMode)
        {
            QuadatoResponse quadatoResponse = new QuadatoResponse();
            quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;
            // Without a synchronizer, no temporary mode is set and InvalidAction is returned.
            if (m_pRemotingSynchronizer != null)
            {
                m_pRemotingSynchronizer.SetTemporarySynchronizationMode(nMode);
                quadatoResponse = CallActionExt(strFullAction);
            }
            return quadatoResponse;
        }

        public kResponse CallAction(string strFullAction, SynchronizationMode nMode)
        {
            return CallActionExt(strFullAction, nMode).m_kResponse;
        }

        /// <summary>
        /// Sends the action as a CallActionExtended operation together with the caller's input
        /// dictionary, and rebinds the caller's output reference to the dictionary the synchronizer
        /// returns.
        /// </summary>
        public QuadatoResponse CallActionExt(string strFullAction, System.Collections.Specialized.StringDictionary strDicDataIn, ref System.Collections.Specialized.StringDictionary strDicDataOut)
        {
            QuadatoResponse quadatoResponse = new QuadatoResponse();
            quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;

            // Both dictionaries must be non-null; otherwise InvalidAction is returned and nothing
            // is cleared.
            if (m_pRemotingSynchronizer != null && strDicDataIn != null && strDicDataOut != null)
            {
                try
                {
                    // The caller's dictionary is emptied first, so if Execute throws, the caller
                    // keeps an empty dictionary rather than old entries.
                    strDicDataOut.Clear();
                    m_pRemotingDataIn.Clear();
                    m_pRemotingDataOut.Clear();

                    m_pRemotingDataIn.AddParameter("ACTION", strFullAction);
                    m_pRemotingDataIn.m_strOperationType = "CallActionExtended";
                    // The caller's dictionary object itself is attached, not a copy.
                    m_pRemotingDataIn.m_StringDictionary = strDicDataIn;

                    m_pRemotingDataIn.SetValid(true);
                    quadatoResponse.m_kResponse = m_pRemotingSynchronizer.Execute(m_pRemotingDataIn, ref m_pRemotingDataOut);
                    m_pRemotingDataIn.SetValid(false);
                    // The caller's ref is rebound before RESULT is checked, so it points at the
                    // output context's dictionary even when the action fails.
                    strDicDataOut = m_pRemotingDataOut.m_StringDictionary;

                    string strResult = "";
                    // Same RESULT-to-code mapping as the single-argument CallActionExt.
                    if (quadatoResponse.m_kResponse == Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull
                        && m_pRemotingDataOut != null
                        && m_pRemotingDataOut.IsValid())
                    {
                        m_pRemotingDataOut.GetParameter("RESULT", ref strResult);
                        int iResult = System.Convert.ToInt32(strResult);
                        switch (iResult)
                        {
                            case 0: //Ctl_kAction::GoOn:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;
                                break;
                            case 1: //Ctl_kAction::ActionFinished:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull;
                                break;
                            case 2: //Ctl_kAction::ActionError:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                                break;
                        }
                    }
                    m_pRemotingDataOut.GetParameter("EXCEPTION", ref strResult);
                    quadatoResponse.m_strMessage = strResult;
                }//try
                catch (System.Exception e)
                {
                    Quadato.DorvaLix.Base.BaseException ex = new Quadato.DorvaLix.Base.BaseException(e.Message, Quadato.DorvaLix.Base.MessageLevel.Error);
                    ex.FixMessage();
                    quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                    quadatoResponse.m_strMessage = e.Message;
                }//catch
            }
            return quadatoResponse;
        }//CallActionExt()

        public kResponse CallAction(string strFullAction, System.Collections.Specialized.StringDictionary strDicDataIn, ref System.Collections.Specialized.StringDictionary strDicDataOut)
        {
            return CallActionExt(strFullAction, strDicDataIn, ref strDicDataOut).m_kResponse;
        }

        /// <summary>
        /// Sends a SelectObjects operation carrying the project name, the object id collection and
        /// the deselect flag; there is no ACTION parameter.
        /// </summary>
        public QuadatoResponse SelectObjectsExt(string strFullProjectName, System.Collections.Specialized.StringCollection objectIds, bool bDeselectAll)
        {
            QuadatoResponse quadatoResponse = new QuadatoResponse();
            quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;

            if (m_pRemotingSynchronizer != null)
            {
                try
                {
                    m_pRemotingDataIn.Clear();
                    m_pRemotingDataOut.Clear();


                    m_pRemotingDataIn.m_strProjectName = strFullProjectName;
                    // The caller's collection is attached by reference.
                    m_pRemotingDataIn.m_StringCollection = objectIds;
                    m_pRemotingDataIn.m_bDeselectAll = bDeselectAll;
                    m_pRemotingDataIn.m_strOperationType = "SelectObjects";

                    m_pRemotingDataIn.SetValid(true);
                    quadatoResponse.m_kResponse = m_pRemotingSynchronizer.Execute(m_pRemotingDataIn, ref m_pRemotingDataOut);
                    m_pRemotingDataIn.SetValid(false);

                    string strResult = "";

                    // Same RESULT-to-code mapping as the action calls.
                    if (quadatoResponse.m_kResponse == Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull
                            && m_pRemotingDataOut != null
                            && m_pRemotingDataOut.IsValid())
                    {
                        m_pRemotingDataOut.GetParameter("RESULT", ref strResult);
                        int iResult = System.Convert.ToInt32(strResult);
                        switch (iResult)
                        {
                            case 0: //Ctl_kAction::GoOn:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;
                                break;
                            case 1: //Ctl_kAction::ActionFinished:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull;
                                break;
                            case 2: //Ctl_kAction::ActionError:
                                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                                break;
                        }
                    }
                    // As in the action calls, the EXCEPTION text becomes the message on every path
                    // that reaches this line.
                    m_pRemotingDataOut.GetParameter("EXCEPTION", ref strResult);
                    quadatoResponse.m_strMessage = strResult;
                }//try
                catch (System.Exception e)
                {
                    Quadato.DorvaLix.Base.BaseException ex = new Quadato.DorvaLix.Base.BaseException(e.Message, Quadato.DorvaLix.Base.MessageLevel.Error);
                    ex.FixMessage();
                    quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                    quadatoResponse.m_strMessage = e.Message;
                }
            }

            return quadatoResponse;
        }//SelectObjectsExt()

        public kResponse SelectObjects(string strFullProjectName, System.Collections.Specialized.StringCollection objectIds, bool bDeselectAll)
        {
            return SelectObjectsExt(strFullProjectName, objectIds, bDeselectAll).m_kResponse;
        }

        /// <summary>
        /// Sets the mode directly on the synchronizer, without Execute or the calling contexts, so
        /// there is no RESULT to map.
        /// </summary>
        public QuadatoResponse SetSynchronizationModeExt(Quadato.DorvaLix.Remoting.SynchronizationMode nMode)
        {
            QuadatoResponse quadatoResponse = new QuadatoResponse();
            quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;

            try
            {
                // The null check is inside the try, so a missing synchronizer returns
                // InvalidAction with an empty message.
                if (m_pRemotingSynchronizer != null)
                {
                    m_pRemotingSynchronizer.SetSynchronizationMode(nMode);
                    quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull;
                }
            }//try
            catch (System.Exception e)
            {
                Quadato.DorvaLix.Base.BaseException ex = new Quadato.DorvaLix.Base.BaseException(e.Message, Quadato.DorvaLix.Base.MessageLevel.Error);
                ex.FixMessage();
                quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                quadatoResponse.m_strMessage = e.Message;
            }//catch
            return quadatoResponse;
        }

        public kResponse SetSynchronizationMode(Quadato.DorvaLix.Remoting.SynchronizationMode nMode)
        {
            return SetSynchronizationModeExt(nMode).m_kResponse;
        }

        public QuadatoResponse GetSynchronizationModeExt(ref SynchronizationMode nMode)
        {
            QuadatoResponse quadatoResponse = new QuadatoResponse();
            quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_InvalidAction;

            if (m_pRemotingSynchronizer != null)
            {
                try
                {
                    // nMode is reset first, so the caller reads NotSynchronized if the query
                    // throws.
                    nMode = SynchronizationMode.NotSynchronized;
                    Quadato.DorvaLix.BaseRemoting._SynchronizationMode tmp = Quadato.DorvaLix.BaseRemoting._SynchronizationMode.NotSynchronized;
                    m_pRemotingSynchronizer.GetSynchronizationMode(ref tmp);
                    // Casts between two enum types by underlying value; for example, a value of 2
                    // in one becomes the member valued 2 in the other.
                    nMode = (SynchronizationMode)tmp;
                    quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_Successfull;
                }//try
                catch (System.Exception e)
                {
                    Quadato.DorvaLix.Base.BaseException ex = new Quadato.DorvaLix.Base.BaseException(e.Message, Quadato.DorvaLix.Base.MessageLevel.Error);
                    ex.FixMessage();
                    quadatoResponse.m_kResponse = Quadato.DorvaLix.Remoting.kResponse.kResponse_ActionNotSuccessfull;
                    quadatoResponse.m_strMessage = e.Message;
                }//catch
            }
            return quadatoResponse;
        }

        public kResponse GetSynchronizationMode(ref SynchronizationMode nMode)
        {
            return GetSynchronizationModeExt(ref nMode).m_kResponse;
        }

        /// <summary>
        /// Returns true without touching the synchronizer, so a successful call only shows that the
        /// remote object answered.
        /// </summary>
        public bool Ping()
        {
            return true;
        }
        /// <summary>
        /// Handlers receive the raw string passed to SendEventToClient.
        /// </summary>
        public event MessageArrivedHandler MessageArrived;

        public void SendEventToClient(string arguments)
        {
            // The null check avoids a NullReferenceException when no handler has subscribed.
            if (MessageArrived != null)
            {
                MessageArrived(arguments);
            }
        }
        /// <summary>
        /// The Demand requires callers of this override to hold Infrastructure security permission.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            // This class has an infinite lifetime.
            // Returning null holds the object alive.
            return null;
        }//InitializeLifetimeService()


    }//PreServer
}//ns
