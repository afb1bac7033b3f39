/*
 * Builds the key-to-text table on the first Get and answers later calls from it; an unknown key
 * throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

namespace miberen {
	public static class Language {
		private static Dictionary<string, string> sStrings;

		//! From Resources/Language.txt, a key=text line each.
		public static string Get(string key) {
			if (sStrings == null) {
				sStrings = new Dictionary<string, string>();
				foreach (string line in Resources.Load<TextAsset>("Language").text.Split('\n')) {
					int separator = line.IndexOf('=');
					// Skips lines without '=' or with an empty key; text after the first '=' is
					// kept whole.
					if (separator > 0) {
						// TrimEnd drops the carriage return of Windows line ends; a repeated key
						// keeps its last text.
						sStrings[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
					}
				}
			}
			return sStrings[key];
		}
	}
}
