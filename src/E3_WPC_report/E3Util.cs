/*
 * Keeps one shared wrapper around the host application's COM interface and forwards messages to it
 * only after output has been switched on. CreateE3Util must run before GetE3Util returns anything
 * but null, and DeleteE3Util drops the held reference.
 */
namespace E3_WPC_report
{
    public class E3Util
    {
        private static E3Util _E3Util;
        private e3.IApplicationInterface _e3_app;
        private bool _isOutputToE3;

        private E3Util(e3.IApplicationInterface e3_app)
        {
            _e3_app = e3_app;
        }

        private void Release()
        {
            _e3_app = null;
        }

        public static E3Util GetE3Util()
        {
            return _E3Util;
        }

        public static void CreateE3Util(e3.IApplicationInterface e3_app)
        {
            // A second call keeps the first instance and ignores the new interface.
            if (_E3Util == null)
            {
                _E3Util = new E3Util(e3_app);
            }
        }

        public static void DeleteE3Util()
        {
            if (_E3Util != null)
            {
                _E3Util.Release();
                _E3Util = null;
            }
        }

        public void PutMessageToE3(string message)
        {
            if (_isOutputToE3)
            {
                _e3_app.PutMessage(message, 0);
            }
        }
        public void SetOutputToE3(bool b)
        {
            _isOutputToE3 = b;
        }
    }
}
