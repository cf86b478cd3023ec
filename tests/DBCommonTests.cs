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
		Assert.Equal(DBCommon.CalculateMD5Hash("7YOUR_HASH_SECRET"), DBCommon.ReadDictionary(path)["HighScoreHash"]);
		Assert.Equal("", DBCommon.GetValue("HighScoreHard"));

		Dictionary<string, string> kept = DBCommon.ReadDictionary(path);
		kept["HighScore"] = "70";
		DBCommon.WriteDictionary(kept, path);
		Assert.Equal("0", DBCommon.GetValue("HighScore"));
		kept["HighScore"] = "";
		DBCommon.WriteDictionary(kept, path);
		Assert.Equal("0", DBCommon.GetValue("HighScore"));
	}
}
