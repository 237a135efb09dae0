/*
 * Two data classes for a signed-in user: the base carries what may be shown to other applications,
 * and the derived class adds tokens, ids, times and service URLs. Both offer copy constructors.
 * ToJsonString serializes the runtime type, so calling it on an AuthenticationData includes every
 * derived field.
 */
using Newtonsoft.Json;
using System;

namespace Quadato.IdentityClient.Core
{
	public class ApplicationAuthenticationData
	{
		public string DisplayName { get; set; } = string.Empty;
		public string Email { get; set; } = string.Empty;
		public string OrganizationName { get; set; } = string.Empty;
		public string Message { get; set; } = string.Empty;
		public string Error { get; set; } = string.Empty;

		public ApplicationAuthenticationData()
		{}

		public ApplicationAuthenticationData(ApplicationAuthenticationData data)
		{
			// string.Copy throws on null, so every copied string property of the source must be
			// non-null.
			DisplayName = string.Copy(data.DisplayName);
			Email = string.Copy(data.Email);
			OrganizationName = string.Copy(data.OrganizationName);

			Message = string.Copy(data.Message);
			Error = string.Copy(data.Error);
		}

		public string ToJsonString()
		{
			// Properties that are null are left out of the JSON rather than written as null.
			JsonSerializerSettings jsonSettings = new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore };
			string strJsonData = JsonConvert.SerializeObject(this, jsonSettings);
			return strJsonData;
		}
	}

	public class AuthenticationData : ApplicationAuthenticationData
	{
		public string ClientId { get; set; } = string.Empty;
		public string RefreshToken { get; set; } = string.Empty;
		/// <summary>
		/// The default MinValue sorts before any real time.
		/// </summary>
		public DateTimeOffset AuthenticationTime { get; set; } = DateTimeOffset.MinValue;
		public DateTimeOffset GracePeriodStartTime { get; set; } = DateTimeOffset.MinValue;
		public string IdentityToken { get; set; } = string.Empty;
		public string AccessToken { get; set; } = string.Empty;
		public string Sub { get; set; } = string.Empty;
		public string OrganizationId { get; set; } = string.Empty;
		public string OrganizationUserId { get; set; } = string.Empty;
		public DateTimeOffset AccessTokenExpiration { get; set; } = DateTimeOffset.MinValue;
		public string IdentityServiceUrl { get; set; } = string.Empty;
		public string ManagementServiceUrl { get; set; } = string.Empty;

		public AuthenticationData()
		{
		}

		public AuthenticationData(AuthenticationData data) : base(data)
		{
			ClientId = string.Copy(data.ClientId);
			RefreshToken = string.Copy(data.RefreshToken);
			AuthenticationTime = data.AuthenticationTime;
			GracePeriodStartTime = data.GracePeriodStartTime;
			IdentityToken = string.Copy(data.IdentityToken);
			AccessToken = string.Copy(data.AccessToken);
			Sub = string.Copy(data.Sub);
			OrganizationId = string.Copy(data.OrganizationId);
			OrganizationUserId = string.Copy(data.OrganizationUserId);
			AccessTokenExpiration = data.AccessTokenExpiration;
			// These two URLs are assigned directly rather than through string.Copy, so unlike the
			// other strings they may be null in the source.
			IdentityServiceUrl = data.IdentityServiceUrl;
			ManagementServiceUrl = data.ManagementServiceUrl;
		}
	}
}
