using System;
using System.Collections.Generic;
using UnityEngine;

public class GameConfigLoader
{
	/// <summary>
	/// Holds the comparison delegate; LoadSortedGameItemsByKeys creates it on first use and reuses
	/// it for later sorts.
	/// </summary>
	private static Comparison<GameItem> gameItemComparison;

	/// <summary>
	/// Nulls sort before all non-null items and two nulls compare equal; otherwise items are
	/// ordered by ascending Id, so Ids 3, null, 1 sort as null, 1, 3.
	/// </summary>
	private static int CompareById(GameItem x, GameItem y)
	{
		if (x == null && y == null)
		{
			return 0;
		}
		if (x == null)
		{
			return -1;
		}
		if (y == null)
		{
			return 1;
		}
		return x.Id.CompareTo(y.Id);
	}

	/// <summary>
	/// Reads a fixed set of keys from the given text into a new Config; the integer fields are
	/// parsed as floats and then truncated by the cast, so 2.9 becomes 2.
	/// </summary>
	public static Config ParseConfigByKeys(string text)
	{
		ConfigNode node = ConfigNode.Parse(text, -2, false, false);
		Config config = new Config();
		config.configVersion = (int)node["configVersion"].FloatValue;
		config.countValidations = (int)node["countValidations"].FloatValue;
		config.redirect = node["redirect"].String;
		config.validationUrl = node["validationUrl"].String;
		config.installSource = node["installSource"].String;
		config.successUrl = node["successUrl"].String;
		config.isDemo = node["isDemo"].BoolValue;
		config.isValidation = node["isValidation"].BoolValue;
		config.sourceModule = node["sourceModule"].BoolValue;
		return config;
	}

	/// <summary>
	/// Builds one GameItem per child node of the decoded games resource, then sorts the list by
	/// ascending Id; List.Sort is unstable, so items with equal Ids may change relative order.
	/// </summary>
	public static List<GameItem> LoadSortedGameItemsByKeys()
	{
		List<GameItem> list = new List<GameItem>();
		TextAsset textAsset = (TextAsset)Resources.Load(AtlasPathProvider.GetGamesJsonPath());
		ConfigNode node = ConfigNode.Parse(TextDecoder.Decode(textAsset.ToString()), -2, false, false);
		foreach (ConfigNode child in node.Childs)
		{
			GameItem item = new GameItem();
			item.Id = (int)child["Id"].FloatValue;
			item.NameIco = child["NameIco"].String;
			item.UrlGame = child["UrlGame"].String;
			item.Locked = child["Locked"].BoolValue;
			item.Cost = (int)child["Cost"].FloatValue;
			list.Add(item);
		}
		if (GameConfigLoader.gameItemComparison == null)
		{
			GameConfigLoader.gameItemComparison = CompareById;
		}
		list.Sort(GameConfigLoader.gameItemComparison);
		return list;
	}

	/// <summary>
	/// Follows the same load, decode and parse steps as the games list, but keeps the file order;
	/// Cost stays a float while Id and Value are truncated to int.
	/// </summary>
	public static List<PayItem> LoadBankPayItems()
	{
		List<PayItem> list = new List<PayItem>();
		TextAsset textAsset = (TextAsset)Resources.Load(ResourcePaths.BankItemsJsonPath);
		ConfigNode node = ConfigNode.Parse(TextDecoder.Decode(textAsset.ToString()), -2, false, false);
		foreach (ConfigNode child in node.Childs)
		{
			PayItem item = new PayItem();
			item.Cost = child["Cost"].FloatValue;
			item.Id = (int)child["Id"].FloatValue;
			item.PackName = child["PackName"].String;
			item.Value = (int)child["Value"].FloatValue;
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// Expects the node to have x, y and z children.
	/// </summary>
	private static Vector3 ReadVector3(ConfigNode node)
	{
		return new Vector3(node["x"].FloatValue, node["y"].FloatValue, node["z"].FloatValue);
	}

	private static Vector2 ReadVector2(ConfigNode node)
	{
		return new Vector2(node["x"].FloatValue, node["y"].FloatValue);
	}

	public static List<ItemViewParam> LoadViewLobbyViewParams(ScreenOrientation orientation)
	{
		List<ItemViewParam> list = new List<ItemViewParam>();
		// Only ScreenOrientation.Landscape selects the landscape file; every other orientation,
		// including LandscapeRight, selects the portrait file.
		TextAsset textAsset = (TextAsset)Resources.Load((orientation != ScreenOrientation.Landscape) ? ResourcePaths.ViewLobbyPortraitJsonPath : ResourcePaths.ViewLobbyLandscapeJsonPath);
		ConfigNode node = ConfigNode.Parse(TextDecoder.Decode(textAsset.ToString()), -2, false, false);
		foreach (ConfigNode child in node.Childs)
		{
			ItemViewParam itemViewParam = default(ItemViewParam);
			itemViewParam.Name = child["Name"].String;
			itemViewParam.size = ReadVector2(child["size"]);
			itemViewParam.scale = ReadVector3(child["scale"]);
			itemViewParam.position = ReadVector2(child["position"]);
			// When the key is absent, Expanded keeps the value it got from default(ItemViewParam).
			if (child.HasChild("Expanded"))
			{
				itemViewParam.Expanded = child["Expanded"].BoolValue;
			}
			list.Add(itemViewParam);
		}
		return list;
	}
}
