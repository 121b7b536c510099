/*
 * Carries a requester type and a plug-in parameters object as event data; both are set once by the
 * constructor and only exposed read-only afterwards.
 */
using System;

namespace RENMETIX.Common.PlugIns
{
    public class C3PlugInUIEventArgs:EventArgs
    {
        private C3PlugInParameters _parameters;
        private PlugInRequesterTypes _requester;

        /// <summary>
        /// Stores both arguments as given without a null check, so Parameters may return null.
        /// </summary>
        public C3PlugInUIEventArgs(PlugInRequesterTypes requester, C3PlugInParameters parameters)
        {
            _requester = requester;
            _parameters = parameters;
        }

        public PlugInRequesterTypes Requester
        {
            get { return _requester; }
        }

        public C3PlugInParameters Parameters
        {
            get { return _parameters; }
        }
    }
}
