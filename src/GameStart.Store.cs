using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's upgrade panel and the shelf slots' purchase groups, and the vanity store with the
/// bunny and the table that wear its items.
/// </summary>
public static partial class GameStart
{
    /// <summary>
    /// The vanity types' object names and their tab and buy button labels, in eVanityType order.
    /// </summary>
    static readonly string[] vanityNames = { "Hat", "Clothes", "Mat" };
    static readonly string[] vanityTabKeys = { "Drodpown_Hats", "Drodpown_Clothes", "Drodpown_Mats" };
    static readonly string[] vanityBuyKeys = { "Generic_Newhat", "Generic_newoutfit", "Mats_newmats" };

    /// <summary>
    /// The bunny's sprite parts in BunnyDresser's order.
    /// </summary>
    static readonly string[] bunnyParts = { "Hat", "ArmFG", "ArmFG2", "ArmFD2", "BodyFG", "Leg", "BodyFG2", "BodyFD2", "ArmFD" };

    static partial void BuildStore()
    {
        BuildUpgradePanel();
        BuildVanityStore();
        BuildDressers();
    }

    /// <summary>
    /// The upgrade panel (stars, perks, experience, a slot to buy) and a purchase group on every shelf slot.
    /// </summary>
    static void BuildUpgradePanel()
    {
        GameObject panel = MainWindow("UpgradePanel", "UpgradeButton", -300f, 400f);
        canvasManager.upgradePanel = panel;

        ShopUpgrader upgrader = panel.AddComponent<ShopUpgrader>();
        upgrader.anim = panel.AddComponent<Animator>();
        upgrader.headerText = Label("StarsLabel", panel.transform);
        upgrader.perksText = Label("PerksLabel", panel.transform);
        upgrader.perkStrings = new string[ShopExperience.ExpLimits.Length];
        for (int i = 0; i < upgrader.perkStrings.Length; i++)
            upgrader.perkStrings[i] = "Perks of a " + i + " star bakery";
        upgrader.buyNewCookbook = Picture("BuyNewCookbook", panel.transform, 0f, -100f).gameObject;

        ExperienceBar bar = panel.AddComponent<ExperienceBar>();
        bar.ExpFill = Node<Slider>("ExperienceBar", panel.transform, 0f, 100f);
        bar.LevelLabel = Label("LevelLabel", bar.transform);
        MakeButton("EvolveButton", panel.transform, bar.TryEvolve, 100f, 100f);

        UnlockSlots unlocker = panel.AddComponent<UnlockSlots>();
        unlocker.slots = shelfSlots;
        Button unlock = MakeButton("UnlockSlotButton", panel.transform, unlocker.UnlockButton, 0f, -200f);
        Label("Price", unlock.transform, "200");

        foreach (GridSlot slot in shelfSlots)
        {
            slot.PurchaseGroup = MakeButton("BuySlot_" + slot.slotID, slot.transform, slot.OnSlotClick).gameObject;
            Label("Price", slot.PurchaseGroup.transform, "200");
        }

        GameObject letter = MakeButton("UpgradeLetter", ui, null, -300f, 460f).gameObject;
        letter.GetComponent<Button>().onClick.AddListener(() => panel.SetActive(true));
        letter.SetActive(false);
        canvasManager.upgradePanelLetter = letter;
    }

    /// <summary>
    /// The wardrobe: a tab and a drawer per vanity type, each with its unlocker, slots and buy button.
    /// </summary>
    static void BuildVanityStore()
    {
        GameObject store = MainWindow("VanityStore", "VanityButton", -200f, 400f);
        Localized("Title", store.transform, "Wardrobe_title");
        Animator drapes = store.AddComponent<Animator>();

        GameObject[] drawers = new GameObject[vanityNames.Length];
        for (int type = 0; type < drawers.Length; type++)
        {
            drawers[type] = Node(vanityNames[type] + "Store", store.transform, 0f, -100f);
            drawers[type].SetActive(type == 0);

            VanityUnlocker unlocker = drawers[type].AddComponent<VanityUnlocker>();
            unlocker.type = (eVanityType)type;
            VanityStoreDrawer drawer = drawers[type].AddComponent<VanityStoreDrawer>();
            drawer.Unlocker = unlocker;
            drawer.vanityAnimator = drapes;
            drawer.LockedSprite = Art("VanityLocked");
            drawer.PurchaseButton = MakeButton("Buy" + vanityNames[type] + "Button", drawers[type].transform, drawer.TryPurchaseRandom, 0f, 200f);
            Localized("Label", drawer.PurchaseButton.transform, vanityBuyKeys[type]);
            drawer.PurchaseLabel = Label("PriceLabel", drawer.PurchaseButton.transform);

            drawer.slots = new VanitySlot[unlocker.TotalItems()];
            for (int i = 0; i < drawer.slots.Length; i++)
            {
                Button button = MakeButton(vanityNames[type] + "Slot_" + i, drawers[type].transform, null, (i % 4) * 100f, -(i / 4) * 100f);
                VanitySlot slot = button.gameObject.AddComponent<VanitySlot>();
                slot.SelfButton = button;
                button.onClick.AddListener(() => drawer.OnSlotTaped(slot));
                drawer.slots[i] = slot;
            }
        }

        for (int type = 0; type < drawers.Length; type++)
        {
            GameObject shown = drawers[type];
            Button tab = MakeButton(vanityNames[type] + "Tab", store.transform, null, type * 150f, 300f);
            Localized("Label", tab.transform, vanityTabKeys[type]);
            tab.onClick.AddListener(() =>
            {
                foreach (GameObject drawer in drawers)
                    drawer.SetActive(drawer == shown);
            });
        }
    }

    /// <summary>
    /// The bunny's nine dressable parts and the table's mat, which show the equipped items.
    /// </summary>
    static void BuildDressers()
    {
        BunnyDresser dresser = bunny.AddComponent<BunnyDresser>();
        dresser.BodyParts = new SpriteRenderer[bunnyParts.Length];
        for (int i = 0; i < bunnyParts.Length; i++)
        {
            dresser.BodyParts[i] = Node<SpriteRenderer>(bunnyParts[i], bunny.transform);
            dresser.BodyParts[i].sprite = Art("Bunny" + bunnyParts[i]);
        }

        TableDresser table = Node<TableDresser>("TableMat", mixes.transform);
        table.MatSRenderer = table.gameObject.AddComponent<SpriteRenderer>();
        table.EmptySprite = Art("EmptyMat");
    }

    /// <summary>
    /// A window of the main UI: hidden, opened by a button, closed by its close button or the back key.
    /// </summary>
    static GameObject MainWindow(string name, string openButton, float x, float y)
    {
        GameObject window = Picture(name, ui).gameObject;
        window.SetActive(false);
        MakeButton(openButton, ui, null, x, y).onClick.AddListener(() => window.SetActive(true));
        MakeButton("Close" + name, window.transform, null, 300f, 400f).onClick.AddListener(() => window.SetActive(false));
        AppendWindow(window);
        return window;
    }
}
