/*
 * Detects changes to chosen PlayerPrefs entries by storing an MD5 checksum of their values under
 * "CHECKSUM" plus the key. The constructor saves at once, so the stored checksum matches the
 * values present at creation.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class SafePlayerPrefs
{
	private string key;

	private List<string> properties = new List<string>();

	public SafePlayerPrefs(string key, params string[] properties)
	{
		this.key = key;
		foreach (string i in properties)
			this.properties.Add(i);

		this.Save();
	}

	private string getMd5Hash(string input)
	{
		MD5 md5 = MD5.Create();
		byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(input));
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
			sb.Append(hash[i].ToString("x2"));

		return sb.ToString();
	}

	private string GenerateChecksum()
	{
		string hash = string.Empty;
		foreach (string property in this.properties)
		{
			// With properties "a"="1" and "b" unset, the text is "a:1b:" followed by the key.
			hash += property + ":";
			if (PlayerPrefs.HasKey(property))
				hash += PlayerPrefs.GetString(property);
		}

		return this.getMd5Hash(hash + this.key);
	}

	public void Save()
	{
		string currentHash = this.GenerateChecksum();
		PlayerPrefs.SetString(("CHECKSUM" + this.key), currentHash);
		PlayerPrefs.Save();
	}

	public bool HasBeenEdited()
	{
		// Returns false when no checksum was stored, and otherwise true only when the stored and
		// recomputed checksums are equal.
		if (!PlayerPrefs.HasKey("CHECKSUM" + this.key))
			return false;

		string checksum = PlayerPrefs.GetString("CHECKSUM" + this.key);
		string currentHash = this.GenerateChecksum();
		bool isMatched = checksum.Equals(currentHash);

		return checksum.Equals(currentHash);
	}
}
