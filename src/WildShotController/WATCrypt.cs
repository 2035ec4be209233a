/*
 * Converts strings to Base64 ciphertext and back using DES in ECB mode with PKCS7 padding. The key
 * is the ASCII bytes of KEY. Encrypt turns the text into UTF-8, encrypts it and Base64-encodes the
 * result, and Decrypt reverses each of those steps.
 */
using UnityEngine;
using Ionic.Zlib;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace WildShotController
{
	public class WATCrypt
	{
		public static string KEY = "CHANGEME";
		/// <summary>
		/// Computed once, when the type is initialised, so assigning KEY later does not change the
		/// key that is used.
		/// </summary>
		private static byte[] pbyteKey = System.Text.Encoding.ASCII.GetBytes(KEY); 
		
		public static string Encrypt(string strKey)
		{
			DESCryptoServiceProvider DC = new DESCryptoServiceProvider();
			DC.Mode = CipherMode.ECB;
			DC.Padding = PaddingMode.PKCS7;
			
			DC.Key     = pbyteKey;
			// ECB mode does not use the IV, so this assignment has no effect on the output.
			DC.IV      = pbyteKey;
			
			MemoryStream  mstreamSrc = new MemoryStream();
			CryptoStream  cryStream  = new CryptoStream(mstreamSrc, DC.CreateEncryptor(), CryptoStreamMode.Write);
			byte[] baEncode = Encoding.UTF8.GetBytes( strKey.ToCharArray() );
			cryStream.Write(baEncode, 0, baEncode.Length); 
			// Writes the final padded block. Without this flush, the output would miss its last
			// block.
			cryStream.FlushFinalBlock();
			
			string baEncrypt = Convert.ToBase64String(mstreamSrc.ToArray());
			cryStream = null;
			mstreamSrc = null;
			DC = null;
			return baEncrypt;
		}
		public static string Decrypt(string strKey)
		{
			DESCryptoServiceProvider DC = new DESCryptoServiceProvider();
			DC.Mode = CipherMode.ECB;
			DC.Padding = PaddingMode.PKCS7;
			
			DC.Key     = pbyteKey;
			DC.IV      = pbyteKey;
			
			MemoryStream  mstreamSrc = new MemoryStream();
			CryptoStream  cryStream  = new CryptoStream(mstreamSrc, DC.CreateDecryptor(), CryptoStreamMode.Write);
			
			// Base64 text can contain '+', and this turns any spaces back into '+' before
			// decoding.
			strKey = strKey.Replace(" ", "+");
			byte[] baDecode = Convert.FromBase64String( strKey ) ;
			cryStream.Write(baDecode, 0, baDecode.Length); 
			// Bad padding, or input whose length is not a whole number of 8-byte blocks, causes
			// the final flush to throw instead of returning text.
			cryStream.FlushFinalBlock();
			
			string baDecrypt = Encoding.UTF8.GetString(mstreamSrc.ToArray());
			cryStream = null;
			mstreamSrc = null;
			DC = null;
			return baDecrypt;
		}
	}

	
}
