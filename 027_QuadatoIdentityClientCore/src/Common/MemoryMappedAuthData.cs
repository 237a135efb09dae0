using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace Quadato.IdentityClient.Core.Common
{
    /// <summary>
    /// Passes strings between processes through named memory-mapped files; the name is a fixed
    /// prefix plus the configured shared memory id.
    /// </summary>
    public class MemoryMappedAuthData
    {
        /// <summary>
        /// Writes the authentication data to the shared memory of the calling main instance
        /// </summary>
        /// <param name="strAuthData">The authentication data (parameters) to be written to the shared memory</param>
        /// <returns>std error code</returns>
        public static int SendAuthData(string strAuthData)
        {
            // Any failure, including a missing mapping, leaves this code as the result.
            int returnValue = AuthErrors.JALTEVIA_AUTH_SEND_DATA_TO_SHAREDMEMORY_FAILED;

            try
            {
                string? sharedMemoryId = EAuthorization.GetInstance().AuthOptions.SharedMemoryId;

                // OpenExisting requires the other process to have created the mapping already; it
                // is never created here.
                using (var sharedMemory = MemoryMappedFile.OpenExisting(Defines.QuadatoMemoryMappedAuthDataName + sharedMemoryId))
                {
                    using var stream = sharedMemory.CreateViewStream();
                    var binaryWriter = new BinaryWriter(stream, System.Text.Encoding.UTF8);
                    // BinaryWriter writes a length prefix before the UTF-8 bytes, so the reader
                    // must use ReadString.
                    binaryWriter.Write(strAuthData);
                    binaryWriter.Flush();
                    binaryWriter.Close();
                    returnValue = AuthErrors.AuthSuccess;
                }
            }
            catch (Exception)
            {
                // consume ex on purpose
            }

            return returnValue;
        }

        /// <summary>
        /// Acquires the command line parameters of the parent process using shared memory
        /// </summary>
        /// <param name="strAuthData">The authentication data (parameters) from the parent process</param>
        /// <returns>std error code</returns>
        public static int ReadCallingParameter(out string strAuthData)
        {
            int returnValue = AuthErrors.JALTEVIA_AUTH_READ_DATA_FROM_SHAREDMEMORY_FAILED;
            strAuthData = string.Empty;
            try
            {
                string? sharedMemoryId = EAuthorization.GetInstance().AuthOptions.SharedMemoryId;

                // Reads from the calling-parameter mapping, which is distinct from the auth-data
                // mapping written by SendAuthData.
                using (var sharedMemory = MemoryMappedFile.OpenExisting(Defines.QuadatoMemoryMappedCallingParameterName + sharedMemoryId))
                {
                    using var stream = sharedMemory.CreateViewStream();
                    var binaryReader = new BinaryReader(stream, System.Text.Encoding.UTF8);
                    strAuthData = binaryReader.ReadString();
                    // An empty or whitespace string read from the mapping still counts as a
                    // failure, though strAuthData holds what was read.
                    if (!string.IsNullOrWhiteSpace(strAuthData))
                    {
                        returnValue = AuthErrors.AuthSuccess;
                    }

                    binaryReader.Close();
                }
            }
            catch (Exception)
            {
                // consume ex on purpose
            }

            return returnValue;
        }
    }
}
