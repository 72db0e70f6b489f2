/*
 * Encrypts and decrypts files and strings for COM callers with RijndaelManaged at its defaults: a
 * 128-bit block, CBC mode and PKCS7 padding. The key and the IV are both cut from the UTF-16 bytes
 * of the password by LegalKey and LegalIV. Each public method builds and closes its own streams,
 * returns true on success and turns any exception into false. Since all four methods share the
 * same key derivation, either decrypt method reads files written by either encrypt method.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LibCrypto
{
    /// <summary>
    /// Exposed through IDispatch only, so script clients call these methods by their DispId
    /// numbers.
    /// </summary>
    [Guid("DBF9EC6B-6A99-4622-9E81-D9CA71B995C2"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ComCryptoInterface
    {
        [DispId(1)]
        bool EncryptFileToFile(string password, string inputFile, string outputFile);

        [DispId(2)]
        bool DecryptFileToFile(string password, string inputFile, string outputFile);

        [DispId(3)]
        bool EncryptDataToFile(string password, string inputData, string outputFile);

        [DispId(4)]
        bool DecryptFileToData(string password, string inputFile, out string outputData);
    }

    /// <summary>
    /// ClassInterfaceType.None makes ComCryptoInterface the only interface COM sees, and the ProgId
    /// lets clients create the object by that name.
    /// </summary>
    [Guid("2B818B65-9137-4481-BBB3-4CBB7789163C"),
    ClassInterface(ClassInterfaceType.None)]
    [ProgId("ComCryptoClass")]
    public class ComCryptoClass: ComCryptoInterface
    {
        // The UTF-16 bytes of the password fitted to a legal AES key (16, 24 or 32 bytes) and IV (16 bytes),
        // cut or padded with zeros: an 8-character password gives the same key and IV as its bytes alone.
        private static byte[] LegalKey(byte[] passwordBytes)
        {
            byte[] key = passwordBytes;
            // Example: a 10-character password gives 20 bytes, padded to 24, and a 20-character
            // one gives 40 bytes, cut to 32. Array.Resize stores its result in the local, so the
            // caller's array stays as it was for LegalIV.
            Array.Resize(ref key, passwordBytes.Length <= 16 ? 16 : passwordBytes.Length <= 24 ? 24 : 32);
            return key;
        }

        private static byte[] LegalIV(byte[] passwordBytes)
        {
            byte[] iv = passwordBytes;
            // Both arrays start from the same bytes, so the IV always equals the first 16 bytes of
            // the key.
            Array.Resize(ref iv, 16);
            return iv;
        }

        public bool EncryptFileToFile(string password, string inputFile, string outputFile)
        {
	        try
			{
				byte[] passwordBytes = new UnicodeEncoding().GetBytes(password);

				FileStream fsOut = new FileStream(outputFile, FileMode.Create);

				RijndaelManaged rmCrypto = new RijndaelManaged();

				CryptoStream cs = new CryptoStream(fsOut, rmCrypto.CreateEncryptor(LegalKey(passwordBytes), LegalIV(passwordBytes)), CryptoStreamMode.Write);
				FileStream fsIn = new FileStream(inputFile, FileMode.Open);


				int data;
				// Bytes go in one at a time, and the CryptoStream gathers them into 16-byte blocks
				// before encrypting.
				while ((data = fsIn.ReadByte()) != -1)
				{
					cs.WriteByte((byte)data);
				}
				fsIn.Close();
				// Closing the CryptoStream writes the final padded block, so the output is the
				// input length rounded up to the next multiple of 16 (5 bytes become 16, 16 become
				// 32). It must close before fsOut.
				cs.Close();
				fsOut.Close();
				return true;
			}
			catch(Exception){}
			return false;
        }

		public bool DecryptFileToFile(string password, string inputFile, string outputFile)
		{
			try
			{
				byte[] passwordBytes = new UnicodeEncoding().GetBytes(password);

				using (FileStream fsIn = new FileStream(inputFile, FileMode.Open))
				{
					RijndaelManaged rmCrypto = new RijndaelManaged(); 
					// In read mode, bytes are decrypted as they are pulled. A failed padding check
					// at the end of the data throws, and the catch turns that into false.
					CryptoStream cs = new CryptoStream(fsIn, rmCrypto.CreateDecryptor(LegalKey(passwordBytes), LegalIV(passwordBytes)), CryptoStreamMode.Read); 
					using (FileStream fsOut = new FileStream(outputFile, FileMode.Create))
					{
						int data;
						while ((data = cs.ReadByte()) != -1)
						{
							fsOut.WriteByte((byte)data);
						}
						fsOut.Close();
					}
					cs.Close();
					fsIn.Close();
				}
				return true;
			}
			catch(Exception){}
			return false;
		}

		public bool EncryptDataToFile(string password, string inputData, string outputFile)
		{
			try
			{
				byte[] passwordBytes = new UnicodeEncoding().GetBytes(password);

				FileStream fsOut = new FileStream(outputFile, FileMode.Create);

				RijndaelManaged rmCrypto = new RijndaelManaged();

				CryptoStream cs = new CryptoStream(fsOut, rmCrypto.CreateEncryptor(LegalKey(passwordBytes), LegalIV(passwordBytes)), CryptoStreamMode.Write);

				// The text is encrypted as UTF-8, while the password is read as UTF-16.
				byte[] dataBytes = Encoding.UTF8.GetBytes(inputData);
				for (int i = 0; i < dataBytes.Length; i++)
				{
					cs.WriteByte(dataBytes[i]);
				}

				cs.Close();
				fsOut.Close();
				return true;
			}
			catch(Exception){}
			return false;
		}
		
		public bool DecryptFileToData(string password, string inputFile, out string outputData)
		{
			try
			{
				// An out parameter must be set on every path, including the early return for a
				// missing file.
				outputData = "";
				byte[] passwordBytes = new UnicodeEncoding().GetBytes(password);
				if (!File.Exists(inputFile))
				{
					return false;
				}
				using (FileStream fsIn = new FileStream(inputFile, FileMode.Open))
				{
					RijndaelManaged rmCrypto = new RijndaelManaged(); 
					CryptoStream cs = new CryptoStream(fsIn, rmCrypto.CreateDecryptor(LegalKey(passwordBytes), LegalIV(passwordBytes)), CryptoStreamMode.Read); 
					List<byte> outputList = new List<byte>();

					int data;
					while ((data = cs.ReadByte()) != -1)
					{
						outputList.Add((byte)data);
					}
					outputData = Encoding.UTF8.GetString(outputList.ToArray());

					cs.Close();
					fsIn.Close();
				}
				return true;
			}
			catch(Exception){}
			// This also clears any text already set if closing the streams throws after decoding.
			outputData = "";
			return false;
		}
    }
}
