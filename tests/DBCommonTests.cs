/*
 * Checks the kept-value store. PutValue writes each value beside a hash of it, and GetValue reads
 * "" for an absent key. Encrypt and Decrypt round-trip, and ReadDictionary refuses a file that
 * holds another type.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class DBCommonTests
{
	[Fact]
	public void KeepsValuesWithTheirHashAndReadsZeroOnceOneIsChanged()
	{
		Game.Start();
		string path = Application.persistentDataPath + "/Score.bin";
		DBCommon.PutValue("HighScore", "7");
		Assert.Equal("7", DBCommon.GetValue("HighScore"));
		// The hash is taken of the value followed by a fixed string and is kept under the key's
		// name with Hash appended.
		Assert.Equal(DBCommon.CalculateMD5Hash("7YOUR_HASH_SECRET"), DBCommon.ReadDictionary(path)["HighScoreHash"]);
		Assert.Equal("", DBCommon.GetValue("HighScoreHard"));

		Dictionary<string, string> kept = DBCommon.ReadDictionary(path);
		kept["HighScore"] = "70";
		DBCommon.WriteDictionary(kept, path);
		// Rewriting the value to 70 while its hash still belongs to 7 makes it read as 0, and an
		// empty value reads as 0 too.
		Assert.Equal("0", DBCommon.GetValue("HighScore"));
		kept["HighScore"] = "";
		DBCommon.WriteDictionary(kept, path);
		Assert.Equal("0", DBCommon.GetValue("HighScore"));
	}

	[Fact]
	public void EncryptThenDecryptGivesTheTextBackAndTextThatIsNotBase64GivesEmpty()
	{
		Assert.Equal("HighScore 12", DBCommon.Decrypt(DBCommon.Encrypt("HighScore 12")));
		Assert.NotEqual("HighScore 12", DBCommon.Encrypt("HighScore 12"));
		Assert.Equal("", DBCommon.Decrypt("not base64!"));
	}

	[Fact]
	public void AFileHoldingAnotherTypeIsRefused()
	{
		string path = Directory.CreateTempSubdirectory().FullName + "/Score.bin";
		using (FileStream file = File.Create(path))
			new BinaryFormatter().Serialize(file, new System.Collections.Hashtable());
		Assert.Throws<SerializationException>(() => DBCommon.ReadDictionary(path));
	}

	[Fact]
	public void TheKeptBestOfALevelIsReadByItsNameAndAnUnknownNameGivesZero()
	{
		Game.Start(null, "HighScore", "3", "HighScoreMedium", "4", "HighScoreHard", "5");
		// Easy, Medium and Hard read HighScore, HighScoreMedium and HighScoreHard, while
		// Difficult, the button's label, gives 0.
		Assert.Equal(new[] { 3, 4, 5, 0 }, new[] { Score.GetHScore("Easy"), Score.GetHScore("Medium"), Score.GetHScore("Hard"), Score.GetHScore("Difficult") });
	}
}
