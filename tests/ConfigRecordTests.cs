/*
 * Round-trip tests for config records (rewards, actions and events) written with ProtoOutput and
 * read back through each base type's ReadAndCreate factory. Read frames an item as field 1,
 * consumes that field header and hands the positioned input to the factory. Body gives an item's
 * own bytes, so an exact layout can be compared. Raw writes whatever keys a test lays out by hand,
 * so the factories can be fed unknown keys, odd orders and bodies with no subtype. The last two
 * tests cover id-based lookups resolving against the config passed in as root, and JSON output
 * leaving out ignored members.
 */
using System;
using com.torvinex.wolf.config;
using raksha;
using Xunit;

namespace Tests {
	public class ConfigRecordTests {
		// Writes any bytes as a record body, so tests can lay out keys by hand.
		class Raw : ProtoItem {
			readonly Action<ProtoOutput> body;
			public Raw(Action<ProtoOutput> body) { this.body = body; }
			/// <summary>
			/// Reading a Raw would drop every key; tests only write it and read the bytes through
			/// another type's factory.
			/// </summary>
			protected override void ReadKey(int _key, ProtoInput _input) {}
			public override void Write(ProtoOutput _output) { body(_output); }
		}

		/// <summary>
		/// Field 1 gives the item the same framing a nested record has. Once ReadFieldHeader has
		/// taken that key, create starts at the item's body. root, when given, is the config that
		/// id lookups in the result resolve against.
		/// </summary>
		static T Read<T>(ProtoItem item, Func<ProtoInput, T> create, RakshaRoot root = null) {
			ProtoOutput o = new ProtoOutput();
			o.Write(1, item);
			ProtoInput i = new ProtoInput(o.ToArray(), root);
			i.ReadFieldHeader();
			return create(i);
		}

		/// <summary>
		/// Only the item's own keys and values, without the outer field key that Read adds.
		/// </summary>
		static byte[] Body(ProtoItem item) {
			ProtoOutput o = new ProtoOutput();
			item.Write(o);
			return o.ToArray();
		}

		[Fact]
		public void RewardActionAndEventReadBackAsTheirSubtype() {
			// An explicit 0 must survive the round trip, because the default seen on the next line
			// is 1.
			ChestReward chest = Assert.IsType<ChestReward>(Read(new ChestReward { chestId_id = "gold", quantity = 0 }, BaseReward.ReadAndCreate));
			Assert.Equal("gold", chest.chestId_id);
			Assert.Equal(0, chest.quantity);
			Assert.Equal(1, Assert.IsType<ChestReward>(Read(new ChestReward(), BaseReward.ReadAndCreate)).quantity);

			// The nested actions array must come back element by element as its own subtypes, in
			// order.
			WorldWaitAction wait = new WorldWaitAction { seconds = 1.5f, worldBound = false, actions = new BaseAction[] {
				new SetSwitchAction { key_id = "door", value = false },
				new SetTroopSelectionAction { validClassList_id = new[] { "a", "b" } },
				new AnalyticAction { eventName = "go", parameters = new[] { new KeyValuePair() } } } };
			WorldWaitAction w = Assert.IsType<WorldWaitAction>(Read(wait, BaseAction.ReadAndCreate));
			Assert.Equal(1.5f, w.seconds);
			Assert.False(w.worldBound);
			SetSwitchAction sw = Assert.IsType<SetSwitchAction>(w.actions[0]);
			Assert.Equal("door", sw.key_id);
			Assert.False(sw.value);
			Assert.Equal(new[] { "a", "b" }, Assert.IsType<SetTroopSelectionAction>(w.actions[1]).validClassList_id);
			// A KeyValuePair with nothing set still reads back as one element.
			Assert.Single(Assert.IsType<AnalyticAction>(w.actions[2]).parameters);

			// Defaults are left out: only the subtype key and an empty nested object remain.
			Assert.Equal(new byte[] { 16 << 3 | 2, 1, 0 }, Body(new SetHudAction()));
			SetHudAction hud = Assert.IsType<SetHudAction>(Read(new SetHudAction { hidden = true }, BaseAction.ReadAndCreate));
			// canExit was never set, yet it reads back true, so fields that were not written take
			// their defaults on read.
			Assert.True(hud.hidden && hud.canExit);

			// An empty IntRange still reads back as an object, not null.
			WorldManaChangeEvent mana = Assert.IsType<WorldManaChangeEvent>(Read(new WorldManaChangeEvent { newMana = new IntRange() }, WorldEvent.ReadAndCreate));
			Assert.NotNull(mana.newMana);
			Assert.True(Assert.IsType<WorldBackFromBattleEvent>(Read(new WorldBackFromBattleEvent { won = true }, WorldEvent.ReadAndCreate)).won);
		}

		[Fact]
		public void UnknownKeysAreSkippedAtTopAndNestedLevels() {
			// Key 18 selects WorldVariableAction. Its body mixes unknown keys 50 and 51 with the
			// known 1 and 3, and unknown top-level keys of varint, float, string-array and string
			// kind sit on both sides of it. 300 takes a two-byte varint, so the skip must read the
			// whole value.
			Raw raw = new Raw(o => {
				o.Write(99, 300u);
				o.Write(98, 2f);
				o.Write(97, new[] { "x" });
				o.Write(18, new Raw(n => { n.Write(50, "junk"); n.Write(1, "hp"); n.Write(51, 7u); n.Write(3, 4f); }));
				o.Write(96, "tail");
			});
			WorldVariableAction v = Assert.IsType<WorldVariableAction>(Read(raw, BaseAction.ReadAndCreate));
			Assert.Equal("hp", v.key);
			Assert.Equal(4f, v.value);
			// With only an unknown key, the factory gives back a plain WorldEvent.
			Assert.IsType<WorldEvent>(Read(new Raw(o => o.Write(40, "?")), WorldEvent.ReadAndCreate));
		}

		[Fact]
		public void SharedFieldsAroundTheSubtypeKeyAreKept() {
			// Keys 1, 3 and 13 come before and after key 5, whose nested body holds key 24. All
			// four values must reach the CurrencyReward. WriteZ carries the signed -4.
			Raw raw = new Raw(o => {
				o.Write(1, 2.5f);
				o.WriteZ(3, -4);
				o.Write(5, new Raw(n => n.Write(24, true)));
				o.Write(13, "shop");
			});
			CurrencyReward c = Assert.IsType<CurrencyReward>(Read(raw, BaseReward.ReadAndCreate));
			Assert.Equal(2.5f, c.weight);
			Assert.Equal(-4, c.minRank);
			Assert.True(c.stashed);
			Assert.Equal("shop", c.sourceId);
			// With no subtype key the result is exactly BaseReward, and key 7 still fills maxRank.
			BaseReward plain = Read(new Raw(o => o.WriteZ(7, 9)), BaseReward.ReadAndCreate);
			Assert.Equal(typeof(BaseReward), plain.GetType());
			Assert.Equal(9, plain.maxRank);
		}

		[Fact]
		public void LazyLookupUsesItsOwnConfigAndFollowsTheId() {
			// Both configs hold a switch with id "s", so Assert.Same shows which config answered
			// the lookup.
			GameConfig a = new GameConfig { playerSwitches = new[] { new PlayerSwitch { id = "s" }, new PlayerSwitch { id = "t" } } };
			GameConfig b = new GameConfig { playerSwitches = new[] { new PlayerSwitch { id = "s" } } };
			WorldWaitAction wait = new WorldWaitAction { actions = new BaseAction[] { new SetSwitchAction { key_id = "s" } } };
			SetSwitchAction read = (SetSwitchAction) ((WorldWaitAction) Read(wait, BaseAction.ReadAndCreate, a)).actions[0];
			Assert.Same(a.playerSwitches[0], read.key);
			// A record built with a config resolves against that config without being read.
			Assert.Same(b.playerSwitches[0], new SetSwitchAction(b) { key_id = "s" }.key);
			// Changing the id changes what key returns, so the lookup follows key_id rather than
			// holding on to its first result.
			read.key_id = "t";
			Assert.Same(a.playerSwitches[1], read.key);
		}

		[Fact]
		public void JsonLeavesOutJsonIgnoreMembers() {
			// prefab is [JsonIgnore]; reading it here would need a GameConfig.
			string json = RakshaJson.Serialize(new AddUiPrefabAction { id = "a", prefab_id = "p\"" });
			// The quote inside the value comes out escaped as \".
			Assert.Contains("\"prefab_id\":\"p\\\"\"", json);
			Assert.DoesNotContain("\"prefab\":", json);
		}
	}
}
