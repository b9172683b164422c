using System;

namespace Tobii.Cx.Common.Licenses
{
	/// <summary>
	/// This library contains the machinery needed to 
	/// randomize work keys.
	/// </summary>
	public class KeyLib
	{
		private static readonly char[] key = "GARBLE_KEY_PLACEHOLDER".ToCharArray();
		private static readonly int keyLen = key.Length;
		private static readonly char[] outChars = "0123456789ABCDEFGHIJKLMNPQRTSUVWXYZ".ToCharArray();
		private static readonly string outString = new string(outChars);
		private static readonly int outCharsLen = outChars.Length;

		/// <summary>
		/// Decides how many characters that will be grouped together, 4, 5 or 6
		/// </summary>
		public static int GroupLength(int len)
		{
			int grp = 6;
			while ((len % grp != 0) && grp > 4)
				grp--;
			return grp;
		}

		/// <summary>
		/// Scramble a string of hex numbers seperated by - and returns a string with 
		/// the same groups seperated by - but scrambled characters
		/// </summary>
		public static string Garble(string data)
		{
			string result = string.Empty;
			if (data != string.Empty)
			{
				data = data.Replace("-", string.Empty);
				char[] inChs = data.ToCharArray();
				char[] outChs = new char[inChs.Length];
				int t = 0;

				for (int i = 0; i < inChs.Length; i++)
				{
					int ix = outString.IndexOf(inChs[i]);
					int jx = outString.IndexOf(key[i % keyLen]);
					int d = ix + jx + t;

					while (d >= outCharsLen)
						d -= outCharsLen;

					char c = outChars[d];

					t = (c & 15) + (inChs[i] & 15);
					outChs[i] = c;
				}

				int grp = GroupLength(outChs.Length);
				int j = 0;

				while ( j < outChs.Length )
				{
					result += new string(outChs, j, ((outChs.Length - j) < grp) ? (outChs.Length - j) : grp) + "-";
					j += grp;
				}

				if (result.EndsWith("-"))
				{
					result = result.Remove(result.Length - 1, 1);
				}

			}
			return result;
		}

		/// <summary>
		/// Ungarble an string of hex numbers seperated by - and returns a string with 
		/// the same groups seperated by - but unscrambled characters
		/// </summary>
		public static string UnGarble(string data)
		{
			string result = string.Empty;
			if (data != string.Empty)
			{
				data = data.Replace("-", string.Empty);
				data = data.Replace("+", string.Empty);
				data = data.Replace("/", string.Empty);
				data = data.Replace(".", string.Empty);

				char[] inChs = data.ToCharArray();
				char[] outChs = new char[inChs.Length];
				int t = 0; 
					
				for (int i=0; i<inChs.Length; i++)
				{
					char ch = inChs[i];
					int jx = outString.IndexOf(key[i % keyLen]);
					int ix = outString.IndexOf(ch);
					int d = (ix - jx) - t;

					while (d < 0)
						d += outCharsLen;

					char c = outChars[d];

					t = (ch & 15) + (c & 15);
					outChs[i] = c;
				}

				int grp = GroupLength(outChs.Length);
				int j = 0;

				while ( j < outChs.Length )
				{
					result += new string(outChs, j, ((outChs.Length - j) < grp) ? (outChs.Length - j) : grp) + "-";
					j += grp;
				}

				if (result.EndsWith("-"))
				{
					result = result.Remove(result.Length - 1, 1);
				}

			}
			return result;
		}

		/// <summary>
		/// Useful for debugging of compare external values
		/// </summary>
		public static char ToKeyChar(uint value)
		{
			char[] ch = new char[1];
			ToKeyChars(value, ch, 0, 1);
			return ch[0];
		}

		public static string ToKeyChars(uint value, int chars)
		{
			char[] ch = new char[chars];
			ToKeyChars(value, ch, 0, chars);
			return new string(ch);
		}

		public static void ToKeyChars(uint value, char[] outChs, int start, int len)
		{
			for (int i = start+len-1; i >= start; i--)
			{
				int modulo = (int)(value % outCharsLen);
				value = (uint)(value / outCharsLen);
				outChs[i] = outChars[modulo];
			}
		}

		public static int FromKeyChars(string inData)
		{
			char[] inChs = inData.ToCharArray();
			return FromKeyChars(inChs, 0, inChs.Length);
		}

		public static int FromKeyChars(char[] inChs, int start, int len)
		{
			int num = 0;

			for (int i = start; i < start + len; i++)
			{
				int ix = outString.IndexOf(inChs[i]);

				if (ix < 0)
					throw new System.ApplicationException("Illegal code");

				num = num * outCharsLen + ix;
			}

			return num;
		}
	}
}
