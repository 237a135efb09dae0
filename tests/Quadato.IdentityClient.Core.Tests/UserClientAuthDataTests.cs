/*
 * Three tests check how UserClientAuthData keeps and hands out sign-in data. Store writes the data
 * into the settings in protected form, Load reads it back into memory, and Clear removes it. When
 * AuthOptions.SharedMemoryId names memory-mapped files that the test has created, Store also
 * publishes the protected display data into one of them. MemoryMappedAuthData reads the calling
 * parameters from one map and writes answers to the other, both as length-prefixed UTF-8 strings.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using Quadato.IdentityClient.Core.Common;
using Xunit;

namespace Quadato.IdentityClient.Core.Tests
{
    public class UserClientAuthDataTests
    {
        private const string ClientId = "DesktopPlatform";

        [Fact]
        public void StoreLoadClear_KeepsTheDataInTheProtectedSettings()
        {
            UserClientAuthData.SetAuthenticationData(new AuthenticationData { ClientId = ClientId, RefreshToken = "refresh-1", DisplayName = "Test User" });
            UserClientAuthData.Store(ClientId);
            // The refresh token must not appear in plain text in the stored settings string.
            Assert.DoesNotContain("refresh-1", Properties.Settings.Default.DesktopPlatform);
            // The data held in memory is replaced with empty data, so the values checked next can
            // only come from Load.
            UserClientAuthData.SetAuthenticationData(new AuthenticationData());

            UserClientAuthData.Load(ClientId);
            Assert.Equal("refresh-1", UserClientAuthData.GetAuthenticationData().RefreshToken);
            Assert.Equal("Test User", UserClientAuthData.GetAuthenticationData().DisplayName);

            UserClientAuthData.Clear(ClientId);
            UserClientAuthData.SetAuthenticationData(new AuthenticationData { RefreshToken = "not stored" });
            // After Clear, Load replaces the in-memory "not stored" token with an empty string,
            // not with null and not with the old token.
            UserClientAuthData.Load(ClientId);
            Assert.Equal(string.Empty, UserClientAuthData.GetAuthenticationData().RefreshToken);
        }

        [Fact]
        public void Store_PublishesOnlyTheDisplayDataProtected_ToTheCallersSharedMemory()
        {
            string id = Guid.NewGuid().ToString("N");
            // A fresh id per test keeps the map names unique. The id is set on the shared options
            // before Store runs, so Store finds this map.
            EAuthorization.GetInstance().AuthOptions.SharedMemoryId = id;
            // The map's name is the auth-data prefix followed by the id, and the test creates the
            // map itself, with 10240 bytes.
            using (var map = MemoryMappedFile.CreateNew(Defines.QuadatoMemoryMappedAuthDataName + id, 10240))
            {
                UserClientAuthData.SetAuthenticationData(new AuthenticationData { ClientId = ClientId, RefreshToken = "refresh-2", DisplayName = "Test User" });
                UserClientAuthData.Store(ClientId);

                string published;
                // BinaryReader.ReadString reads a length-prefixed string, the form
                // BinaryWriter.Write(string) produces.
                using (var reader = new BinaryReader(map.CreateViewStream(), System.Text.Encoding.UTF8))
                {
                    published = reader.ReadString();
                }
                Assert.DoesNotContain("Test User", published);
                // The published text is readable only after AuthDataDpapi.UnprotectData. The JSON
                // inside holds the display name but not the refresh token.
                string json = AuthDataDpapi.UnprotectData(published);
                Assert.Contains("\"DisplayName\":\"Test User\"", json);
                Assert.DoesNotContain("refresh-2", json);
            }
        }

        [Fact]
        public void MemoryMappedAuthData_ExchangesStringsWithTheCallingProgram()
        {
            string id = Guid.NewGuid().ToString("N");
            EAuthorization.GetInstance().AuthOptions.SharedMemoryId = id;
            // Before either map exists, reading the calling parameter must fail with this error
            // code.
            Assert.Equal(AuthErrors.JALTEVIA_AUTH_READ_DATA_FROM_SHAREDMEMORY_FAILED, MemoryMappedAuthData.ReadCallingParameter(out _));

            using (var parameters = MemoryMappedFile.CreateNew(Defines.QuadatoMemoryMappedCallingParameterName + id, 1024))
            using (var authData = MemoryMappedFile.CreateNew(Defines.QuadatoMemoryMappedAuthDataName + id, 1024))
            {
                // The writer is disposed before the read, so the string is flushed into the
                // parameters map.
                using (var writer = new BinaryWriter(parameters.CreateViewStream(), System.Text.Encoding.UTF8))
                {
                    writer.Write("-command login -clientId DesktopPlatform");
                }
                Assert.Equal(AuthErrors.AuthSuccess, MemoryMappedAuthData.ReadCallingParameter(out string callingParameter));
                Assert.Equal("-command login -clientId DesktopPlatform", callingParameter);

                // SendAuthData writes into the auth-data map, not the parameters map, and the test
                // reads it back from there.
                Assert.Equal(AuthErrors.AuthSuccess, MemoryMappedAuthData.SendAuthData("answer"));
                using (var reader = new BinaryReader(authData.CreateViewStream(), System.Text.Encoding.UTF8))
                {
                    Assert.Equal("answer", reader.ReadString());
                }
            }
        }
    }
}
