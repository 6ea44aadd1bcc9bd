/*
 * Requests and responses share one base class and differ only in the name given to the inherited
 * CommandOrResult value; each constructor passes its arguments straight to the matching base
 * constructor.
 */
using System.IO.Pipes;
using System.Security.Principal;

namespace GalraVex
{
    public class NamedPipeResponse : NamedPipeRequestResponseBase
    {
        /// <summary>
        /// Reads and writes the same inherited slot that a request exposes as Command.
        /// </summary>
        public string Result
        {
            get { return CommandOrResult; }
            set { CommandOrResult = value; }
        }


        /// <summary>
        /// Private, so outside code must supply raw text or a result and data pair.
        /// </summary>
        private NamedPipeResponse()
            : base()
        {

        }

        public NamedPipeResponse(string rawResponse)
            : base(rawResponse)
        {

        }

        public NamedPipeResponse(string result, string data)
            : base(result, data)
        {

        }

    }

    public class NamedPipeRequest : NamedPipeRequestResponseBase
    {
        public string Command
        {
            get
            { return CommandOrResult; }
            set
            { CommandOrResult = value; }
        }


        private NamedPipeRequest()
            : base()
        {

        }

        public NamedPipeRequest(string rawRequest)
            : base(rawRequest)
        {

        }

        public NamedPipeRequest(string command, string data)
            : base(command, data)
        {

        }

    }
}
