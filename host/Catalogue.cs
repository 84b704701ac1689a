/*
 * Turns the semicolon-separated rows of data/items.txt and data/recipes.txt into ItemsSetup's four
 * stats arrays and its recipe list. Rows reads a file beside the running program, drops blank
 * lines and lines starting with '#', and splits each line on ';'. Fill makes one stats asset per
 * item row, sorts it by the row's first column, fills the shared columns and asks the caller's
 * prefab function for the item's placed object. Enum columns must name a member exactly, or
 * Enum.Parse throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Fills ItemsSetup's inspector arrays from data/items.txt and data/recipes.txt, as the editor's
	/// item assets do. Buildings get a prefab: a box named after the item.
	/// </summary>
	static class Catalogue
	{
		/// <summary>
		/// A line of only spaces is dropped, but a line with spaces before its '#' is kept, because
		/// only the untrimmed start is checked.
		/// </summary>
		static string[][] Rows(string file) =>
			File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "data", file))
				.Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';')).ToArray();

		static T Parse<T>(string s) => (T)Enum.Parse(typeof(T), s);
		/// <summary>
		/// Invariant culture reads "0.5" the same on any system locale; integer columns also pass
		/// through here, and the casts truncate them, so "2.9" becomes 2.
		/// </summary>
		static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		public static void Fill(ItemsSetup setup, Func<ItemType, GameObject> prefab)
		{
			var weapons = new List<ItemStats>();
			var foods = new List<FoodStats>();
			var clothes = new List<ClothesStats>();
			var others = new List<ItemStats>();
			foreach (string[] r in Rows("items.txt"))
			{
				ItemStats s;
				// Columns: 0 group, 1 ItemType name, 2 shown name, 3 ItemUsingType, then group
				// values; foods read columns 4 to 8 as healing, energy, fullness, oxygen and
				// water.
				if (r[0] == "foods")
				{
					var f = ScriptableObject.CreateInstance<FoodStats>();
					f.healingAmount = (int)Num(r[4]);
					f.energyAmount = Num(r[5]);
					f.fulnessAmount = (int)Num(r[6]);
					f.oxygenAmount = (int)Num(r[7]);
					f.waterAmount = (int)Num(r[8]);
					foods.Add(f);
					s = f;
				}
				else if (r[0] == "clothes")
				{
					var c = ScriptableObject.CreateInstance<ClothesStats>();
					c.slot = Parse<Slot>(r[4]);
					c.AddHealth = (int)Num(r[5]);
					c.AddEnergy = Num(r[6]);
					c.AddWarm = Num(r[7]);
					c.WarmCoaf = Num(r[8]);
					clothes.Add(c);
					s = c;
				}
				else
				{
					s = ScriptableObject.CreateInstance<ItemStats>();
					// Any other group may give a bullet type in column 4; "weapons" rows go to
					// weapons and every other group goes to others.
					if (r.Length > 4) s.bullettype = Parse<ItemType>(r[4]);
					(r[0] == "weapons" ? weapons : others).Add(s);
				}
				s.type = Parse<ItemType>(r[1]);
				s.name = r[1];
				s.itemName = r[2];
				s.usingType = Parse<ItemUsingType>(r[3]);
				// Items of usingType Use show no count; every other usingType shows one.
				s.showCount = s.usingType != ItemUsingType.Use;
				s.inventoryItemSprite = Build.Sprite(r[1]);
				// Gets null for items that place nothing, as GameWorld.Building returns for them.
				s.prefab = prefab(s.type);
			}
			setup.weapons = weapons.ToArray();
			setup.foods = foods.ToArray();
			setup.clothes = clothes.ToArray();
			setup.others = others.ToArray();
			// A recipe row is a RecList tab, the result, then any number of "Type count" cells, so
			// "Wood 3" adds three Wood.
			setup.recipes = Rows("recipes.txt").Select(r => new CraftingRecipe
			{
				recList = Parse<RecList>(r[0]),
				result = Parse<ItemType>(r[1]),
				ingredients = r.Skip(2).Select(i => i.Split(' ')).Select(i => new CraftingIngredient { type = Parse<ItemType>(i[0]), count = int.Parse(i[1]) }).ToArray()
			}).ToArray();
		}
	}
}
