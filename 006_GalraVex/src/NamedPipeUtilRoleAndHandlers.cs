using System.Security.AccessControl;
using System.Security.Principal;

namespace GalraVex
{
	internal delegate void NamedPipeUtilClientHandler();
	public delegate string NamedPipeUtilRequestHandler(string rawRequest);
	public delegate void NamedPipeUtilAfterRequestHandledHandler(string rawRequest);
	/// <summary>
	/// NamedPipeUtilRole: Client/Server
	/// </summary>
	public enum NamedPipeUtilRole
	{
		/// <summary>
		/// Client
		/// </summary>
		Client = 0, 
		/// <summary>
		/// Server
		/// </summary>
		Server = 1,
		/// <summary>
		/// Other name of Server
		/// </summary>
		SERVER = Server
	};
}
