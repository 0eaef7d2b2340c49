/*
 * Drives the hall's shops the way a player would, then checks the shelves, the buy panel, the gold
 * shown and the saved preferences. Each test saves a name and some gold through Prefs before the
 * game boots and goes to the hall. It then opens a shop by its hall button and reads or clicks
 * entries found by their displayed names. Shelf turns a whole shop into one array of "name: state"
 * strings in display order, so one assertion covers every entry. Disposing each Session stops the
 * network and fails the test if any errors were logged.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// Object names of the store panel and of the buy panel's price text; Unity adds the
        /// "(Clone)" suffix to instantiated objects.
        /// </summary>
        private const string Store = "StorePanel(Clone)";
        private const string Price = "BuyPanel(Clone)/Buy/Money";

        /// <summary>
        /// Runs inside the Session's prepare callback, so the name and gold are saved before the
        /// game boots and reads them. The gold decides whether a purchase goes through: 300 buys
        /// Fire Pick, 299 does not.
        /// </summary>
        private static void Prefs(int gold)
        {
            PlayerPrefs.SetString("userName", "Digger");
            PlayerPrefs.SetInt("totalGold", gold);
        }

        // opens a shop from the hall and lets the server's list of owned items arrive
        private static void Open(Session s, string button)
        {
            s.Click(button);
            Host.Run(0.5f);
        }

        /// <summary>
        /// Lazily yields the direct children of the shop's content, one per entry, in display
        /// order. The content is looked up again on each enumeration, so the result reflects
        /// whichever shop is open at that moment.
        /// </summary>
        private static IEnumerable<Transform> Items()
        {
            foreach (Transform item in Host.Find(Store + "/Equip/EquipScrollView/Content").transform) yield return item;
        }

        // the shop's entries as the player reads them: "name: button or In use"
        private static string[] Shelf()
        {
            List<string> shelf = new List<string>();
            foreach (Transform item in Items())
            {
                // An entry whose IsUse marker is active reads "In use" whatever its button says.
                // Otherwise the button label is the state, for example "Fire Pick: Buy" or
                // "Explorer: Equip".
                string state = item.Find("IsUse").gameObject.activeSelf ? "In use" : item.Find("BuyBtn/BtnText").GetComponent<Text>().text;
                shelf.Add(item.Find("PropName").GetComponent<Text>().text + ": " + state);
            }
            return shelf.ToArray();
        }

        // clicks a button of the entry named name (the entries share their object names) and gives
        // what it opens or refreshes a few frames, as a player would
        private static void ClickItem(string name, string button)
        {
            foreach (Transform item in Items())
            {
                // Entries are matched only by displayed name, so the first entry with that name is
                // the one clicked.
                if (item.Find("PropName").GetComponent<Text>().text != name) continue;
                Button b = item.Find(button).GetComponent<Button>();
                // Checked first because onClick.Invoke fires even on a hidden or non-interactable
                // button, which a player could not click.
                Assert.True(b.gameObject.activeInHierarchy && b.interactable, button + " of " + name + " is not shown");
                b.onClick.Invoke();
                Host.Run(0.1f);
                return;
            }
            // Reached only when no entry has the name; the message includes the shop's screen
            // dump.
            Assert.Fail(name + " is not in the shop:\n" + Host.Show(Store));
        }

        [Fact]
        public void EachHallButtonOpensTheShopOfItsKindWithEachItemOnce()
        {
            using (Session s = new Session(dir => Prefs(0)).ToHall())
            {
                // Each row holds the hall button, the expected title, and the three entries in
                // shelf order. At zero gold the first entry is already in use and the other two
                // are for sale.
                foreach (string[] shop in new[] {
                    new[] { "EquipBtn", "Spade", "Iron Spade", "Fire Pick", "Boom Hammer" },
                    new[] { "Icon1", "Role", "Miner", "Explorer", "Gold King" },
                    new[] { "Icon2", "Bag", "Canvas Bag", "Leather Bag", "Iron Backpack" },
                    new[] { "Icon4", "Lamp", "Oil Lamp", "Miner's Lamp", "Crystal Lamp" } })
                {
                    Open(s, shop[0]);
                    Assert.Equal(shop[1], s.Text(Store + "/Equip/Title"));
                    Assert.Equal(new[] { shop[2] + ": In use", shop[3] + ": Buy", shop[4] + ": Buy" }, Shelf());
                    s.Click(Store + "/Equip/ButtonClose");
                    // After closing, no store panel is left, so the next row's title and shelf
                    // come from the newly opened shop.
                    Assert.Null(Host.Find(Store));
                }
            }
        }

        [Fact]
        public void EquipChangesTheWornItemItsHallIconAndTheShowModelAndInfoShowsTheItem()
        {
            // Saving a role list before boot makes Explorer already owned, so its button reads
            // Equip rather than Buy, while Gold King stays for sale.
            using (Session s = new Session(dir => { Prefs(0); PlayerPrefs.SetString("playerRoleModel", "301,302"); }).ToHall())
            {
                Open(s, "Icon1");
                Assert.Equal(new[] { "Miner: In use", "Explorer: Equip", "Gold King: Buy" }, Shelf());
                // On an owned item the BuyBtn equips it instead of opening the buy panel, and the
                // shelf, hall icon and show model all switch.
                ClickItem("Explorer", "BuyBtn");
                Assert.Equal(new[] { "Miner: Equip", "Explorer: In use", "Gold King: Buy" }, Shelf());
                Assert.True(s.Shown("Icon1/icon_model_B(Clone)"));
                Assert.Null(Host.Find("Icon1/icon_model_A(Clone)"));
                Assert.True(s.Shown("PlayerShowModel/Model/model_B_Show(Clone)"));
                Assert.Null(Host.Find("PlayerShowModel/Model/model_A_Show(Clone)"));
                // Equipping is saved as well as shown: the worn list in the preferences is
                // rewritten at once.
                Assert.Equal("101,201,302,401", PlayerPrefs.GetString("playerWearInUse"));

                // The info button also works on an item that is not owned, showing its description
                // and model without buying it.
                ClickItem("Gold King", "infoBtn");
                Assert.Equal("Gold King", s.Text("EquipInfoPanel(Clone)/Title"));
                Assert.Equal("A dwarf king in golden armour.", s.Text("EquipInfoPanel(Clone)/Info"));
                Assert.True(s.Shown("EquipInfoPanel(Clone)/Icon/icon_model_C(Clone)"));
                // A click on the info panel itself closes it.
                s.Click("EquipInfoPanel(Clone)");
                Assert.Null(Host.Find("EquipInfoPanel(Clone)"));
            }
        }

        [Fact]
        public void BuyingWithJustEnoughGoldTakesThePriceAndTheItemTurnsToEquip()
        {
            // 300 gold is exactly Fire Pick's price, the boundary where the purchase must still
            // succeed and leave 0.
            using (Session s = new Session(dir => Prefs(300)).ToHall())
            {
                Open(s, "EquipBtn");
                ClickItem("Fire Pick", "BuyBtn");
                Assert.Equal("300", s.Text(Price));
                s.Click("Buy/BuyBtnGold");
                // The server's confirmation appears as a quoted notice in the screen dump.
                Assert.Contains("\"SUCCESS\"", s.Screen);
                Assert.Null(Host.Find("BuyPanel(Clone)"));
                Assert.Equal("0", s.Text("GoldBlack/GoldText"));
                Assert.Equal(new[] { "Iron Spade: In use", "Fire Pick: Equip", "Boom Hammer: Buy" }, Shelf());
                // A default of -1 tells a missing key apart from a saved 0, so this proves the
                // spent gold was written back.
                Assert.Equal(0, PlayerPrefs.GetInt("totalGold", -1));
                // The owned-weapons preference now exists; the too-little-gold test expects no
                // such key at all.
                Assert.Equal("101,102", PlayerPrefs.GetString("playerWeapon"));
            }
        }

        [Fact]
        public void SevenDaysCostsItsOwnPriceAndIsOfferedOnlyWhereTheTableHasIt()
        {
            using (Session s = new Session(dir => Prefs(10)).ToHall())
            {
                // an item offered for 7 days only starts on that offer
                Open(s, "Icon4");
                // Every offer with ActiveTime -1 is removed from each loaded entry, so Miner's
                // Lamp keeps only its 7-day offer, and the buy panel must open on that offer's
                // price of 5.
                foreach (Transform item in Items())
                    item.GetComponent<EquipItemController>().storeList.RemoveAll(offer => offer.ActiveTime == -1);
                ClickItem("Miner's Lamp", "BuyBtn");
                Assert.Equal("5", s.Text(Price));
                Assert.Equal("time_selected", Host.Find("Buy/Time7").GetComponent<Image>().overrideSprite.name);
                s.Click("Buy/ButtonClose");
                s.Click(Store + "/Equip/ButtonClose");

                // Reopening brings back the full offers: the default price is 30 again, and Time7
                // switches it to 5.
                Open(s, "Icon4");
                ClickItem("Miner's Lamp", "BuyBtn");
                Assert.Equal("30", s.Text(Price));
                s.Click("Buy/Time7");
                Assert.Equal("5", s.Text(Price));
                Assert.Equal("time_selected", Host.Find("Buy/Time7").GetComponent<Image>().overrideSprite.name);
                s.Click("Buy/BuyBtnGold");
                // 10 gold minus the 7-day price of 5 leaves 5.
                Assert.Equal("5", s.Text("GoldBlack/GoldText"));
                Assert.Equal(new[] { "Oil Lamp: In use", "Miner's Lamp: Equip", "Crystal Lamp: Buy" }, Shelf());
                s.Click(Store + "/Equip/ButtonClose");

                Open(s, "Icon1");
                ClickItem("Gold King", "BuyBtn");
                Assert.Equal("1000", s.Text(Price));
                // Gold King has no 7-day offer, so the option is shown but not interactable, and
                // the price stays at 1000.
                Assert.False(Host.Find("Buy/Time7").GetComponent<Button>().interactable);
            }
        }

        [Fact]
        public void TooLittleGoldRefusesAndLeavesGoldAndItemsUnchanged()
        {
            // One gold short of Fire Pick's 300.
            using (Session s = new Session(dir => Prefs(299)).ToHall())
            {
                Open(s, "EquipBtn");
                ClickItem("Fire Pick", "BuyBtn");
                s.Click("Buy/BuyBtnGold");
                // The refusal names the price; the buy panel stays open, and nothing is spent or
                // saved.
                Assert.Contains("\"You need 300 Gold coin\"", s.Screen);
                Assert.True(s.Shown("BuyPanel(Clone)"));
                s.Click("Buy/ButtonClose");
                Assert.Null(Host.Find("BuyPanel(Clone)"));
                Assert.Equal("299", s.Text("GoldBlack/GoldText"));
                Assert.Equal(new[] { "Iron Spade: In use", "Fire Pick: Buy", "Boom Hammer: Buy" }, Shelf());
                Assert.Equal(299, PlayerPrefs.GetInt("totalGold"));
                Assert.False(PlayerPrefs.HasKey("playerWeapon"));
            }
        }

        [Fact]
        public void RechargeButtonsAreComingSoonAndProductsOpenFromSettings()
        {
            using (Session s = new Session(dir => Prefs(0)).ToHall())
            {
                s.Click("ButtonRecharge");
                for (int i = 1; i <= 6; i++) s.Click("Recharge/Button" + i);
                // Each of the six recharge buttons raises the same notice once; the quoted copies
                // are counted in the screen dump.
                Assert.Equal(6, Regex.Matches(s.Screen, "\"敬请期待！\"").Count);
                s.Click("Recharge/ButtonClose");
                Assert.Null(Host.Find("RechargePanel(Clone)"));

                s.Click("ButtonSetting");
                s.Click("Setting/ButtonProduct");
                Assert.True(s.Shown("ProductionPanel(Clone)"));
                // The production panel also closes on a click on itself.
                s.Click("ProductionPanel(Clone)");
                Assert.Null(Host.Find("ProductionPanel(Clone)"));
            }
        }
    }
}
