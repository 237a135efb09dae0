/*
 * Result of an identity request: status code, authentication data as JSON, message and error text.
 */
namespace Quadato.IdentityClient.Core
{
	public class IdentityResponse
	{
		public IdentityStatusCode StatusCode { get; set; }

		public string JsonAuthData { get; set; } = string.Empty;

		public string Message { get; set; } = string.Empty;

		public string Error { get; set; } = string.Empty;
	}
}
