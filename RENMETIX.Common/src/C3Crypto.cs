using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using RENMETIX.Diagnostics;
using RENMETIX.Diagnostics.SmartInspect;

namespace RENMETIX.Common
{
	/// <summary>
	/// 
	/// This class contains methods that are used for encrypting, decrypting, and
	/// hashing data.
	/// 
	/// </summary>
	public sealed class C3Crypto
	{
		/// <summary>
		/// 
		/// This constructor prevents anyone from creating an instance of this
		/// Singleton class via the "new" keyword.
		/// 
		/// </summary>
		private C3Crypto()
		{
		}

		#region Constants
		
		/// <summary>
		/// 
		/// Msgs is an enum class that will be used to handle all exceptions by
		/// ID.  The BaseName to be used for resources is defined in the error
		/// handling class.
		/// 
		/// </summary>
		private enum Msgs
		{
			/// <summary>
			/// Encrypt_Decrypt -
			/// %1 - Operation, %2 - Exception Message
			/// </summary>
			ERROR_ENCRYPT_DECRYPT = 8701,
			/// <summary>
			/// Value - 
			/// %1 - Value to hash
			/// </summary>
			ERROR_MD5HASH = 8702,
			/// <summary>
			/// Value - 
			/// %1 - Value to hash
			/// </summary>			
			ERROR_GETBYTEARRAY = 8703
		} 

		private const string DEFAULTPASSWORD = "DEFAULT_PASSWORD_PLACEHOLDER";

		/// <summary>
		/// Used to identify a string as being encrypted by this class.
		/// </summary>
		public const string CRYPTOID = "C3Crypto=";
		#endregion
			

		#region Public Methods

		/// <summary>
		/// 
		/// This function will build a byte array from the character passed to
		/// it.
		/// 
		/// </summary>
		/// <param name="Value">Value</param>
		/// <returns>System.Byte[]</returns>
		public static byte[] GetByteArray(string Value)
		{
			try
			{
				if (Value == null)
					Value = string.Empty;
				char[] tmpArr = Value.ToCharArray();
				byte[] arrOutput = new Byte[tmpArr.Length];
				for (int i=0; i<tmpArr.Length; i++) 
				{
					arrOutput[i] = System.Convert.ToByte(tmpArr[i]);
				}
				return arrOutput;
			}
			catch (Exception e)
			{
				int length = Value.Length > 100 ? 100 : Value.Length;
				C3Exception c3e = 
					new C3Exception(
					Msgs.ERROR_GETBYTEARRAY,
					Value.Substring(0, length),
					e.Message
					);
				throw c3e;
			}
		}

		/// <summary>
		/// 
		/// This method will encrypt a string value using the default password.
		/// 
		/// </summary>
		/// <param name="Value">Value to encrypt.</param>
		/// <returns>System.String</returns>
		public static string EncryptString(string Value)
		{
			if (Value == null)
				Value = string.Empty;
			
			return EncryptString(Value, DEFAULTPASSWORD, null);
		}

		/// <summary>
		/// 
		/// This method will encrypt a string value using the password specified.
		/// 
		/// </summary>
		/// <param name="Value">Value to encrypt.</param>
		/// <param name="Password">Password used to encrypt value.</param>
		/// <returns>System.String</returns>
		public static string EncryptString(string Value, string Password)
		{
			if (Value == null)
				Value = string.Empty;
			
			return EncryptString(Value, Password, null);
		}

		/// <summary>
		/// 
		/// This method will encrypt a string value using the password specified.
		/// 
		/// </summary>
		/// <param name="Value">Value to encrypt.</param>
		/// <param name="Password">Password used to encrypt value.</param>
		/// <param name="C3Trace">RENMETIX.Diagnostics.C3TraceSession for tracing this method.</param>
		/// <returns>System.String</returns>
		public static string EncryptString(string Value, string Password, C3TraceSession C3Trace)
		{

			MD5CryptoServiceProvider    m = null;
			TripleDESCryptoServiceProvider    desCrypto = null;

			try
			{
	
				if (C3Trace == null)
				{
					C3Trace = new C3TraceSession("Default");
					C3Trace.Active=false;
				}

				if (Value == null)
					Value = string.Empty;

				if (Password == null)
					Password = string.Empty;

				C3Trace.EnterMethod(Level.Debug);
				if (C3Trace.IsOn(Level.Verbose))
				{
					C3Trace.LogVerbose("Encrypting specified value.");
					C3Trace.LogValue(Level.Verbose, "Value to Encrypt", Value);
				}

				//generate MD5 hash from password
				m = new MD5CryptoServiceProvider();
				byte[] bytesKey = m.ComputeHash(System.Text.Encoding.ASCII.GetBytes(Password));
				m.Clear();

				desCrypto = new TripleDESCryptoServiceProvider();
				desCrypto.Key = bytesKey;
				desCrypto.Mode = CipherMode.ECB;

				byte[] bytesValue = System.Text.Encoding.UTF8.GetBytes(Value);
				C3Trace.LogBinary(Level.Verbose, "UTF-8 Encoded Value", bytesValue);

				string encryptedValue = Convert.ToBase64String(desCrypto.CreateEncryptor().TransformFinalBlock(bytesValue, 0, bytesValue.Length));
				desCrypto.Clear();
				C3Trace.LogValue(Level.Verbose, "Encrypted value converted to Base64String", encryptedValue);

				return encryptedValue;
			}
			catch (Exception e)
			{
				if (C3Trace != null)
					C3Trace.LogException(e);
				
				C3Exception c3e = 
					new C3Exception(
					Msgs.ERROR_ENCRYPT_DECRYPT,
					"Encrypt",
					e.Message
					);
				throw c3e;
			}
			finally
			{
				if (C3Trace != null)
					C3Trace.LeaveMethod(Level.Debug);
				m = null;
				desCrypto = null;
			}
		}
		
		/// <summary>
		/// 
		/// This method will decrypt a string value using the default password.
		/// 
		/// </summary>
		/// <param name="EncryptedValue">Value to decrypt.</param>
		/// <returns>System.String</returns>
		public static string DecryptString(string EncryptedValue)
		{
			if (EncryptedValue == null)
				EncryptedValue = string.Empty;
			
			return DecryptString(EncryptedValue, DEFAULTPASSWORD, null);
		}

		/// <summary>
		/// 
		/// This method will decrypt a string value using the password specified.
		/// 
		/// </summary>
		/// <param name="EncryptedValue">Value to decrypt.</param>
		/// <param name="Password">Password used to decrypt value.</param>
		/// <returns>System.String</returns>
		public static string DecryptString(string EncryptedValue, string Password)
		{
			if (EncryptedValue == null)
				EncryptedValue = string.Empty;
			
			return DecryptString(EncryptedValue, Password, null);
		}

		/// <summary>
		/// 
		/// This method will decrypt a string value using the password specified.
		/// 
		/// </summary>
		/// <param name="EncryptedValue">Value to decrypt.</param>
		/// <param name="Password">Password used to decrypt value.</param>
		/// <param name="C3Trace">RENMETIX.Diagnostics.C3TraceSession for tracing this method.</param>
		/// <returns>System.String</returns>
		public static string DecryptString(string EncryptedValue, string Password, C3TraceSession C3Trace)
		{
			
			MD5CryptoServiceProvider    m = null;
			TripleDESCryptoServiceProvider    desCrypto = null;

			try
			{
	
				if (C3Trace == null)
				{
					C3Trace = new C3TraceSession("Default");
					C3Trace.Active=false;
				}

				if (EncryptedValue == null)
					EncryptedValue = string.Empty;

				if (Password == null)
					Password = string.Empty;

				C3Trace.EnterMethod(Level.Debug);
				if (C3Trace.IsOn(Level.Verbose))
				{
					C3Trace.LogVerbose("Decrypting specified value.");
					C3Trace.LogValue(Level.Verbose, "Value to Decrypt", EncryptedValue);
				}

				//generate MD5 hash from password
				m = new MD5CryptoServiceProvider();
				byte[] bytesKey = m.ComputeHash(System.Text.Encoding.ASCII.GetBytes(Password));
				m.Clear();

				desCrypto = new TripleDESCryptoServiceProvider();
				desCrypto.Key = bytesKey;
				desCrypto.Mode = CipherMode.ECB;

				byte[] bytesValue = Convert.FromBase64String(EncryptedValue);
				C3Trace.LogBinary(Level.Verbose, "FromBase64String Value", bytesValue);

				string decryptedValue = System.Text.Encoding.UTF8.GetString(desCrypto.CreateDecryptor().TransformFinalBlock(bytesValue, 0, bytesValue.Length));
				desCrypto.Clear();
				C3Trace.LogValue(Level.Verbose, "Decrypted value", decryptedValue);

				return decryptedValue;
			}
			catch (Exception e)
			{
				if (C3Trace != null)
					C3Trace.LogException(e);
				
				C3Exception c3e = 
					new C3Exception(
					Msgs.ERROR_ENCRYPT_DECRYPT,
					"Decrypt",
					e.Message
					);
				throw c3e;
			}
			finally
			{
				if (C3Trace != null)
					C3Trace.LeaveMethod(Level.Debug);
				m = null;
				desCrypto = null;
			}
		}

		/// <summary>
		/// 
		/// This method will hash a Stream object using the MD5 hashing 
		/// algorithm and return the hashed value as a string.
		/// 
		/// </summary>
		/// <param name="FileStreamToHash">System.IO.Stream object to hash.</param>
		/// <returns>System.String</returns>
		public static string GetMD5HashValue(Stream FileStreamToHash)
		{
			return GetMD5HashValue(FileStreamToHash, null);
		}

		/// <summary>
		/// 
		/// This method will hash a Stream object using the MD5 hashing 
		/// algorithm and return the hashed value as a string.
		/// 
		/// </summary>
		/// <param name="FileStreamToHash">System.IO.Stream object to hash.</param>
		/// <param name="C3Trace">RENMETIX.Diagnostics.C3TraceSession for tracing this method.</param>
		/// <returns>System.String</returns>
		public static string GetMD5HashValue(Stream FileStreamToHash, C3TraceSession C3Trace)
		{
			MD5CryptoServiceProvider  bh = null; 

			try
			{
	
				if (C3Trace == null)
				{
					C3Trace = new C3TraceSession("Default");
					C3Trace.Active=false;
				}

				if (FileStreamToHash == null)
				{
					throw new C3Exception();
				}
				C3Trace.EnterMethod(Level.Debug);
				if (C3Trace.IsOn(Level.Verbose))
				{
					C3Trace.LogVerbose("Computing MD5 Hash value for FileStream.");
					C3Trace.LogStream(Level.Verbose, "FileStreamToHash", FileStreamToHash);
				}

				bh = new MD5CryptoServiceProvider();
				bh.ComputeHash(FileStreamToHash);
				C3Trace.LogBinary(Level.Verbose, "Binary MD5 Hash Value", bh.Hash);

				byte[] b = bh.Hash;
				StringBuilder sb = new StringBuilder();
				foreach (byte inb in b)
				{
					sb.Append(string.Format("{0:X2}", inb));
				}

				C3Trace.LogValue(Level.Verbose, "String MD5 Hash Value", sb.ToString());

				return sb.ToString();
			}
			catch (Exception e)
			{
				if (C3Trace != null)
					C3Trace.LogException(e);
				
				C3Exception c3e = 
					new C3Exception(
					Msgs.ERROR_MD5HASH,
					"FileStream",
					e.Message
					);
				throw c3e;
			}
			finally
			{
				if (C3Trace != null)
					C3Trace.LeaveMethod(Level.Debug);
				bh = null;
			}

		}
		
		/// <summary>
		/// 
		/// This method will hash a string value using the MD5 hashing
		/// algorithm and return the hashed value as a string.
		/// 
		/// </summary>
		/// <param name="ValueToHash">System.String to hash.</param>
		/// <returns>System.String</returns>
		public static string GetMD5HashValue(string ValueToHash)
		{
			return GetMD5HashValue(ValueToHash, null);
		}

		/// <summary>
		/// 
		/// This method will hash a string value using the MD5 hashing
		/// algorithm and return the hashed value as a string.
		/// 
		/// </summary>
		/// <param name="ValueToHash">System.String to hash.</param>
		/// <param name="C3Trace">RENMETIX.Diagnostics.C3TraceSession for tracing this method.</param>
		/// <returns>System.String</returns>
		public static string GetMD5HashValue(string ValueToHash, C3TraceSession C3Trace)
		{
			MD5CryptoServiceProvider  bh = null; 

			try
			{
	
				if (C3Trace == null)
				{
					C3Trace = new C3TraceSession("Default");
					C3Trace.Active=false;
				}

				if (ValueToHash == null)
					ValueToHash = string.Empty;

				C3Trace.EnterMethod(Level.Debug);
				if (C3Trace.IsOn(Level.Verbose))
				{
					C3Trace.LogVerbose("Computing MD5 Hash value for String.");
					C3Trace.LogValue(Level.Verbose, "ValueToHash", ValueToHash);
				}

				byte[] bytesIn = System.Text.Encoding.ASCII.GetBytes(ValueToHash);
				C3Trace.LogBinary(Level.Verbose, "ASCII Encoded Bytes", bytesIn);

				bh = new MD5CryptoServiceProvider();
				bh.ComputeHash(bytesIn);
				C3Trace.LogBinary(Level.Verbose, "Binary MD5 Hash Value", bh.Hash);

				byte[] b = bh.Hash;
				StringBuilder sb = new StringBuilder();
				foreach (byte inb in b)
				{
					sb.Append(string.Format("{0:X2}", inb));
				}

				C3Trace.LogValue(Level.Verbose, "String MD5 Hash Value", sb.ToString());

				return sb.ToString();
			}
			catch (Exception e)
			{
				if (C3Trace != null)
					C3Trace.LogException(e);
				
				C3Exception c3e = 
					new C3Exception(
					Msgs.ERROR_MD5HASH,
					"String",
					e.Message
					);
				throw c3e;
			}
			finally
			{
				if (C3Trace != null)
					C3Trace.LeaveMethod(Level.Debug);
				bh = null;
			}
		}	
		#endregion
	}
}
