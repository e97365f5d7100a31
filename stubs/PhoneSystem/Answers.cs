// Stand-in phone system (stands in for the PBX and its CA-server side): the answer to each request.
namespace PhoneSystem
{
    partial class Pbx
    {
        void Handle(Session s, string fn, int req, Args a)
        {
            Log(s + " " + fn + " [" + req + "] " + a);
        }

        void OnCallChanged(CallEvent e)
        {
            Log("call " + e.CallId + " " + e.Kind + " " + e.Device);
        }

        void LoginStateChanged(string ext, bool login, Session except)
        {
        }

        public void SetMessageWaiting(string ext, string from, bool on)
        {
        }

        public void Grant(string ext, string mode)
        {
            m_GrantedMode[ext] = mode;
        }
    }
}
