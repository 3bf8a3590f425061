/*
 * Exercises two shared helpers on their own. The static Messenger hub must ignore broadcasts and
 * removals for events nobody registered, at every arity, and a broadcast runs the listeners as
 * they stood when it began. JSONObject's typed readers are checked on quoted numbers, empty
 * strings, nested objects and a comma-decimal current culture.
 */
using System.Collections.Generic;
using System.Globalization;
using DorvaDex.Data;
using Xunit;

public class RulesTests
{
	[Fact]
	public void MessengerWithoutListenersDoesNothingAndABroadcastCallsItsSnapshot()
	{
		Messenger.Broadcast("NOBODY_LISTENS");
		Messenger<int>.Broadcast("NOBODY_LISTENS", 1);
		Messenger<int, int>.Broadcast("NOBODY_LISTENS", 1, 2);
		Messenger.RemoveListener("NOBODY_LISTENS", () => { });

		List<string> calls = new List<string>();
		Callback<string> second = s => calls.Add("second " + s);
		Callback<string> first = null;
		first = s =>
		{
			calls.Add("first " + s);
			Messenger<string>.RemoveListener("TEST_EVENT", first);
			Messenger<string>.RemoveListener("TEST_EVENT", second);
		};
		Messenger<string>.AddListener("TEST_EVENT", first);
		Messenger<string>.AddListener("TEST_EVENT", second);
		// While "a" is being broadcast, first removes both listeners, yet second still runs
		// because the broadcast walks the list it took at the start. The later "b" reaches nobody.
		Messenger<string>.Broadcast("TEST_EVENT", "a");
		Messenger<string>.Broadcast("TEST_EVENT", "b");
		Assert.Equal(new[] { "first a", "second a" }, calls);
	}

	[Fact]
	public void JSONObjectParsesRepliesAsTheHelpersReadThem()
	{
		JSONObject json = new JSONObject("{\"id\":\"7\",\"n\":2.5,\"s\":\"2.5\",\"empty\":\"\",\"on\":\"1\",\"off\":0,\"name\":\"a\\\"b\",\"list\":[{\"id\":1},{\"id\":2}],\"o\":{\"k\":5}}");
		Assert.Equal(JSONObject.Type.OBJECT, json.type);
		Assert.Equal(7, json.ToJSONInt("id", 0));
		Assert.Equal(2.5f, json.ToJSONFloat("n", 0f));
		Assert.True(json.ToJSONBool("on", false));
		Assert.False(json.ToJSONBool("off", true));
		Assert.Equal("a\"b", json.ToJSONString("name", null));
		Assert.Equal("2.5", json.ToJSONString("n", null));
		// ToJSONStringFromStr gives an empty string for the numeric field n, whereas ToJSONString
		// above renders it as 2.5.
		Assert.Equal(string.Empty, json.ToJSONStringFromStr("n", null));
		Assert.Equal(string.Empty, json.ToJSONString("empty", null));
		// A device whose numbers are written 1.000,5 reads the same values.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// The finally puts the previous culture back, since CurrentCulture would otherwise stay
		// changed for later tests on this thread.
		CultureInfo.CurrentCulture = comma;
		try
		{
			Assert.Equal(2.5f, json.ToJSONFloat("s", 0f));
			Assert.Equal(2.5, json.ToJSONDouble("s", 0));
			Assert.Equal("2.5", json.ToJSONString("n", null));
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal(new List<int> { 1, 2 }, json.GetField("list").list.ConvertAll(e => e.ToJSONInt("id", 0)));
		Assert.Equal("o", json.GetField("o").Key);
		Assert.Equal("{\"k\":5}", json.GetField("o").baseString);
		Assert.Null(json.GetField("missing"));
		Assert.Equal("5", json.GetField("o").ToDictionary()["k"]);
		// Serialising, reparsing and serialising again must give identical text.
		Assert.Equal(json.ToString(), new JSONObject(json.ToString()).ToString());

		List<ServiceAssetBundleData> bundles = null;
		// FieldValue fills the list from the asset_bundles array and returns true. bundle_name
		// lands in name, and a preload of 0 reads as false.
		Assert.True(new JSONObject("{\"asset_bundles\":[{\"id\":3,\"bundle_name\":\"b3\",\"preload\":0}]}").FieldValue("asset_bundles", ref bundles));
		Assert.Equal(3, bundles[0].id);
		Assert.Equal("b3", bundles[0].name);
		Assert.False(bundles[0].preload);
	}
}
