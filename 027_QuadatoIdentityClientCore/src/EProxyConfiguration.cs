/*
 * Proxy settings mapped to camel-case JSON names; by default the proxy is inactive, the system
 * proxy is used and the port is -1.
 */
using Newtonsoft.Json;

namespace Quadato.IdentityClient.Core
{
	public class EProxyConfiguration
	{
		[JsonProperty(PropertyName = "active")]
		public bool Active { get; set; } = false;

		[JsonProperty(PropertyName = "useSystemProxy")]
		public bool UseSystemProxy { get; set; } = true;

		[JsonProperty(PropertyName = "address")]
		public string Address { get; set; } = string.Empty;

		[JsonProperty(PropertyName = "port")]
		public int Port { get; set; } = -1;

		[JsonProperty(PropertyName = "user")]
		public string User { get; set; } = string.Empty; 
		
		[JsonProperty(PropertyName = "password")]
		public string Password { get; set; } = string.Empty;

		[JsonProperty(PropertyName = "passwordEncrypted")]
		public string PasswordEncrypted { get; set; } = string.Empty;

		/// <summary>
		/// When Active, WebControlRequestHandler answers proxy logins with Domain\User, or with
		/// User alone if Domain is blank, plus Password.
		/// </summary>
		[JsonProperty(PropertyName = "domain")]
		public string Domain { get; set; } = string.Empty;

		[JsonProperty(PropertyName = "scriptAddress")]
		public string ScriptAddress { get; set; } = string.Empty;
	}
}
