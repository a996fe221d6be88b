/*
 * Builds the bakery scene at startup by creating its objects and components in code and wiring
 * them together through fields and listeners. BuildBakery creates the tutorial manager and the
 * Bakery root. It then runs the table, shelf, clients and bell builders, and finishes with the
 * wallet labels, the particle targets and the chat. The builders share state through the static
 * fields below, each filled once. A step that reads a field must therefore run after the step that
 * fills it, or it finds null.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The bakery's part of the scene: the clients and their request bubbles, the door and its countdown,
/// the mixing table with its ingredient slots and tap controls, the recipe books, the shelf and the
/// dragger, the coins and particles, the wallet labels, the bell and the chat.
/// </summary>
public static partial class GameStart
{
    /// <summary>
    /// Plain, without blocks: the tutorial's part gives it its chain (StartBlock ... BookTutorialBlock).
    /// </summary>
    static TutorialManager tutorialManager;
    /// <summary>
    /// Shared statics, each assigned once by one of the Build methods and read by the others.
    /// Reordering the Build calls can leave a reader with a null field.
    /// </summary>
    static ClientsManager clientsManager;
    static Mixes mixes;
    static Shop shop;
    /// <summary>
    /// Holds four slots after BuildShelf, though only indexes 0 to 2 become particle targets.
    /// </summary>
    static GridSlot[] shelfSlots;
    static ParticleManager particleManager;
    static Chat chat;
    static GameObject bunny;
    static Button recipeBookButton;
    static LoadCookbook cookbook;

    /// <summary>
    /// The main request bubble (its animator is the bubble's), and the spot in it where the love bar
    /// shows: the gifts' part puts the LoveBar on it.
    /// </summary>
    static ClientRequestsData requestData;
    /// <summary>
    /// Added by BuildClients on the main bubble's own object. It is the only entry of
    /// ClientRequestBubble and is also the StarBar's BubbleAnimator.
    /// </summary>
    static Animator requestBubble;
    /// <summary>
    /// The same object as requestData.loveBar, copied here so the particle target list can reach it
    /// without going through requestData.
    /// </summary>
    static GameObject bubbleLoveBar;
    /// <summary>
    /// Created by BuildClients on requestData.starBar, so it exists only because that bubble was
    /// built as the main one.
    /// </summary>
    static StarBar starBar;

    static partial void BuildBakery()
    {
        // Given a null parent rather than the Bakery root, so it does not sit under the bakery's
        // transform.
        tutorialManager = Node<TutorialManager>("TutorialManager", null);
        Transform bakery = Node("Bakery", null).transform;

        // This one animator is handed to the table, the shelf dragger and the clients manager, so
        // all three drive the same bunny.
        Animator bunnyAnimator = Node<Animator>("Bunny", bakery, 2f, 1f);
        bunny = bunnyAnimator.gameObject;
        Node<CircleCollider2D>("MouthTrashCan", bunny.transform, 0f, 0.8f).radius = 0.4f;

        // Created hidden and given no click handler here. BuildTable later adds
        // mixes.OpenRecipeSelector to it, so it must exist before BuildTable runs.
        recipeBookButton = MakeButton("RecipeBookButton", ui, null, 3f, 6f);
        recipeBookButton.gameObject.SetActive(false);
        tutorialManager.MainBunny = bunny;
        tutorialManager.ChangeRecipeButton = recipeBookButton.gameObject;

        // The order is needed: BuildTable sets mixes and BuildClients sets clientsManager, and
        // BuildBell reads both. The particle targets further down read shelfSlots, bubbleLoveBar
        // and starBar.
        BuildTable(bakery, bunnyAnimator);
        BuildShelf(bakery, bunnyAnimator);
        BuildClients(bakery, bunnyAnimator);
        BuildBell();

        CurrencyUI currency = Node<CurrencyUI>("CurrencyUI", ui, 0f, 8f);
        TextMeshProUGUI coinLabel = Label("CoinLabel", currency.transform);
        // The two labels sit 2 apart in CurrencyUI's local space, and the same transforms serve as
        // the coin and gem particle targets.
        coinLabel.transform.localPosition = new Vector3(-4f, 0f, 0f);
        TextMeshProUGUI gemLabel = Label("GemLabel", currency.transform);
        gemLabel.transform.localPosition = new Vector3(-2f, 0f, 0f);
        // The labels reach CurrencyUI through Serialized by field name rather than by direct
        // assignment.
        Serialized(currency, "coinLabel", coinLabel);
        Serialized(currency, "gemLabel", gemLabel);

        particleManager = Node<ParticleManager>("ParticleManager", ui);
        // A prototype object kept inactive. The particle manager holds only its CurvedAnimation
        // component as prefab, with the SpriteRenderer set on it and an empty particles array.
        GameObject curved = Prefab("CurvedAnimation");
        curved.SetActive(false);
        particleManager.prefab = curved.AddComponent<CurvedAnimation>();
        particleManager.prefab._renderer = curved.AddComponent<SpriteRenderer>();
        particleManager.prefab.particles = new GameObject[0];
        // In eParticleTarget's order: coins, gems, fish, book, experience, the three shelf slots, love, star.
        particleManager.ParticleTargets = new Transform[]
        {
            coinLabel.transform, gemLabel.transform, Node("FishTarget", particleManager.transform).transform,
            recipeBookButton.transform, Node("ExperienceTarget", particleManager.transform).transform,
            shelfSlots[0].transform, shelfSlots[1].transform, shelfSlots[2].transform,
            bubbleLoveBar.transform, starBar.transform
        };

        chat = Node<Chat>("Chat", ui, 0f, -6f);
        // The chat has a single container, the bottom one, which starts hidden with its text label
        // and portrait.
        ChatContainer bottom = Node<ChatContainer>("ChatBottom", chat.transform);
        bottom.label = Label("ChatText", bottom.transform);
        bottom.portrait = Picture("ChatPortrait", bottom.transform);
        bottom.gameObject.SetActive(false);
        chat.container = new ChatContainer[] { bottom };
        // The blocker image starts hidden like the container.
        chat.blocker = Picture("ChatBlocker", chat.transform);
        chat.blocker.gameObject.SetActive(false);
    }

    /// <summary>
    /// The mixing table (dough, shape and filling on it; Cook button, tap area and bar), the ingredient
    /// slots, the book on the table with its arrows and the recipe book window.
    /// </summary>
    static void BuildTable(Transform bakery, Animator bunnyAnimator)
    {
        // Mixes lives on the Table object itself, so the table's Animator, drop trigger and tap
        // AudioSource are all added to that same object.
        mixes = Node<Mixes>("Table", bakery, 0f, -1f);
        GameObject table = mixes.gameObject;
        mixes.tableAnim = table.AddComponent<Animator>();
        // A drop on the table goes through DropOnTable to mixes.OnDrop.
        Trigger(table, EventTriggerType.Drop, DropOnTable);
        mixes.bunnyAnim = bunnyAnimator;
        // Three values, the same count as the three SpriteMix renderers (dough, shape, filling).
        mixes.MixValues = new int[3];
        mixes.EmptySprite = Art("Empty");
        mixes.SpriteMix = new SpriteRenderer[]
        {
            Node<SpriteRenderer>("Dough", table.transform), Node<SpriteRenderer>("ShapeOnTable", table.transform),
            Node<SpriteRenderer>("FillingOnTable", table.transform)
        };
        // The Cook button calls TapCookButton. The tap area calls TapCook and, like the tap bar,
        // starts hidden.
        mixes.nextButtonTap = MakeButton("CookButton", table.transform, mixes.TapCookButton, 0f, -1f);
        mixes.tapArea = MakeButton("TapArea", table.transform, mixes.TapCook, 0f, 0.5f);
        mixes.tapArea.gameObject.SetActive(false);
        mixes.tapBar = Node<Slider>("TapBar", table.transform, 0f, 1.5f);
        mixes.tapBar.gameObject.SetActive(false);
        mixes.TapAccelerator = Node("TapAccelerator", table.transform);
        // The cook effect's ClipTimeSetter sits under TapAccelerator and gets its own Animator as
        // clipAnimator.
        mixes.TimeSetter = Node<ClipTimeSetter>("CookEffect", mixes.TapAccelerator.transform);
        mixes.TimeSetter.clipAnimator = mixes.TimeSetter.gameObject.AddComponent<Animator>();
        mixes.tapAudioSource = table.AddComponent<AudioSource>();
        mixes.tapAudios = new AudioClip[6];
        // Loads six clips, Sounds/Tap_0 through Sounds/Tap_5. Resources.Load returns null for a
        // missing path, which would leave a null entry in tapAudios.
        for (int i = 0; i < mixes.tapAudios.Length; i++)
            mixes.tapAudios[i] = Resources.Load<AudioClip>("Sounds/Tap_" + i);
        mixes.DragMiirror = Picture("DragIngredient", ui);
        mixes.DragMiirror.gameObject.SetActive(false);

        mixes.ingredientDoors = Node<Animator>("IngredientDoors", ui, 0f, -3f);
        mixes.feelingSlots = new MixSlot[3];
        mixes.fillingSlots = new MixSlot[3];
        // Builds six slots under IngredientDoors. Shapes go to feelingSlots at x -3 + i and
        // fillings to fillingSlots at x 1 + i, so i = 2 gives Shape_2 at -1 and Filling_2 at 3.
        for (int i = 0; i < 3; i++)
        {
            mixes.feelingSlots[i] = IngredientSlot("Shape_" + i, -3f + i, Mixes.eMixStep.feeling);
            mixes.fillingSlots[i] = IngredientSlot("Filling_" + i, 1f + i, Mixes.eMixStep.filling);
        }

        TurnOffBook book = Node<TurnOffBook>("Book", table.transform, -2f, 0f);
        // TurnOffBook holds the arrow objects, and ChangeBook holds their callbacks and the cover
        // renderer. The cookbook later shares that same cover renderer as its bookRenderer.
        ChangeBook change = book.gameObject.AddComponent<ChangeBook>();
        change.bookRenderer = Picture("BookCover", book.transform);
        change.bookRenderer.sprite = Art("Book_Cute");
        book.rightArrow = MakeButton("RightArrow", book.transform, change.RightArrow, 0.6f, 0f).gameObject;
        book.leftArrow = MakeButton("LeftArrow", book.transform, change.LeftArrow, -0.6f, 0f).gameObject;

        // The recipe book window: a page per book (Recipes.maxRecipes of them, as LoadCookbook reads),
        // its discovered pastries, the price of the next book.
        GameObject window = Node("RecipeSelector", ui, 0f, 3f);
        // Starts inactive. The recipe book button opens it through mixes.OpenRecipeSelector, and
        // the close button below deactivates it.
        window.SetActive(false);
        recipeBookButton.onClick.AddListener(mixes.OpenRecipeSelector);
        // The same window object fills both BookSelectorWindow and chooseRecipePanel.
        mixes.BookSelectorWindow = window;
        mixes.chooseRecipePanel = window;
        // The window's OnEnableCall gets mixes.OnEnableBookSlots as its only listener.
        OnEnableCall onEnable = window.AddComponent<OnEnableCall>();
        onEnable.Calls = new UnityEngine.Events.UnityEvent();
        onEnable.Calls.AddListener(mixes.OnEnableBookSlots);
        cookbook = window.AddComponent<LoadCookbook>();
        cookbook.bookRenderer = change.bookRenderer;
        cookbook.lockSprite = Art("BookLocked");
        Transform pages = Node("Pages", window.transform).transform;
        // purchaseCells, lockedPages, unlockedPages and bookSlots all have maxRecipes entries,
        // while pastryGroup has TotalRecipes entries.
        int count = Recipes.maxRecipes;
        cookbook.purchaseCells = new Animator[count];
        cookbook.lockedPages = new GameObject[count];
        cookbook.unlockedPages = new GameObject[count];
        cookbook.pastryGroup = new MenuPastry[Recipes.TotalRecipes];
        MixSlot[] bookSlots = new MixSlot[count];
        for (int i = 0; i < count; i++)
        {
            // bookId is declared inside the loop body. Each page's lambda therefore captures its
            // own 1-based id instead of the shared loop counter: i = 0 gives BookPage_1 at x -4,
            // and i = 3 gives BookPage_4 at x 2.
            int bookId = i + 1;
            Button page = MakeButton("BookPage_" + bookId, pages, null, -4f + 2f * i, 0f);
            page.onClick.AddListener(() => cookbook.LoadBook(bookId));
            // Tagged Ingredient like the shape and filling slots. The page also acts as a MixSlot
            // of step book whose id is bookId.
            page.tag = "Ingredient";
            cookbook.purchaseCells[i] = page.gameObject.AddComponent<Animator>();
            MixSlot slot = page.gameObject.AddComponent<MixSlot>();
            slot.currentStep = Mixes.eMixStep.book;
            slot.id = bookId;
            slot.renderer = page.GetComponent<Image>();
            cookbook.unlockedPages[i] = Node("Unlocked_" + bookId, page.transform);
            cookbook.lockedPages[i] = Node("Locked_" + bookId, page.transform);
            slot.UnlockedNode = cookbook.unlockedPages[i];
            slot.LockedNode = cookbook.lockedPages[i];
            slot.priceLabel = Label("PagePrice_" + bookId, cookbook.lockedPages[i].transform);
            // The page's open clip takes its lock away.
            GameObject locked = cookbook.lockedPages[i];
            // locked is copied to a local so that this listener hides this page's lock. Capturing
            // i would see the counter's value after the loop ends.
            AnimationClipCall opened = page.gameObject.AddComponent<AnimationClipCall>();
            opened.OnClipCall = new UnityEngine.Events.UnityEvent();
            opened.OnClipCall.AddListener(() => locked.SetActive(false));
            // The 0.3 open state fires TriggerClipCall, the same pairing the door and the bell use
            // with their AnimationClipCall.
            cookbook.purchaseCells[i].AddState("open", 0.3f, new string[] { "TriggerClipCall" });
            bookSlots[i] = slot;
            // Only the first TotalRecipes pages get pastry pictures. Any pages beyond that have an
            // unlocked node with nothing in it.
            if (i < cookbook.pastryGroup.Length)
            {
                cookbook.pastryGroup[i] = new MenuPastry { pastries = new Image[9] };
                // Lays out nine pictures in a 3 by 3 grid 0.5 apart. For example, p = 5 sits in
                // column 5 % 3 = 2 and row 5 / 3 = 1, which places it at (1, -0.5).
                for (int p = 0; p < 9; p++)
                    cookbook.pastryGroup[i].pastries[p] = Picture("Pastry_" + bookId + "_" + p, cookbook.unlockedPages[i].transform, (p % 3) * 0.5f, -(p / 3) * 0.5f);
            }
        }
        // One array backs both bookSlots and breadSlot.
        mixes.bookSlots = bookSlots;
        mixes.breadSlot = bookSlots;
        // Indexes pages 0 to 3 directly, so it needs maxRecipes of at least four, or building
        // throws.
        change.mixslots = new MixSlot[] { bookSlots[0], bookSlots[1], bookSlots[2], bookSlots[3] };
        Button buy = MakeButton("BuyBookButton", window.transform, cookbook.BuyBook, 0f, -2f);
        // The next book's price is shown on a label inside the buy button.
        cookbook.priceLable = Label("BookPrice", buy.transform);
        MakeButton("CloseBookButton", window.transform, () => window.SetActive(false), 4f, 2f);
    }

    /// <summary>
    /// Adapts the EventTrigger callback, which passes BaseEventData, to Mixes.OnDrop, which takes
    /// no arguments.
    /// </summary>
    static void DropOnTable(BaseEventData data)
    {
        mixes.OnDrop();
    }

    /// <summary>
    /// A shape or filling slot: tapped or dragged onto the table. Its first child is the picture the
    /// drag hides.
    /// </summary>
    static MixSlot IngredientSlot(string name, float x, Mixes.eMixStep step)
    {
        // Placed under the ingredient doors, so the slots share their parent's transform.
        MixSlot slot = Node<MixSlot>(name, mixes.ingredientDoors.transform, x, 0f);
        slot.tag = "Ingredient";
        slot.currentStep = step;
        // The icon is both the slot's renderer and its UnlockedNode.
        slot.renderer = Picture("Icon", slot.transform);
        slot.UnlockedNode = slot.renderer.gameObject;
        slot.DragSystems = new ParticleSystem[] { Node<ParticleSystem>("Dust", slot.transform) };
        slot.gameObject.AddComponent<CanvasGroup>();
        slot.gameObject.AddComponent<Animator>();
        // Each lambda captures this call's slot, so taps and drags go to the slot that was
        // touched.
        Trigger(slot.gameObject, EventTriggerType.PointerClick, data => slot.OnTap());
        Trigger(slot.gameObject, EventTriggerType.BeginDrag, data => slot.OnStartDrag());
        Trigger(slot.gameObject, EventTriggerType.EndDrag, data => slot.OnEndDrag());
        return slot;
    }

    /// <summary>
    /// The shelf: three open slots and a fourth bought for 200 coins (the store's part gives each its
    /// purchase group); the dragger, and the coins that fly from a slot to the client.
    /// </summary>
    static void BuildShelf(Transform bakery, Animator bunnyAnimator)
    {
        shop = Node<Shop>("Shop", bakery, 4f, -1f);
        shop.OnShopEnableObjects = new GameObject[0];
        shop.grid = Node<Grid>("Grid", shop.transform);
        // Four slots 1.5 apart in the grid's space: slot i sits at x 1.5 * i, which puts slot 3 at
        // 4.5.
        shelfSlots = new GridSlot[4];
        for (int i = 0; i < shelfSlots.Length; i++)
        {
            GridSlot slot = Node<GridSlot>("ShelfSlot_" + i, shop.grid.transform, 1.5f * i, 0f);
            // slotID equals the slot's index in shelfSlots.
            slot.slotID = i;
            slot.slotRenderer = Picture("ShelfPastry_" + i, slot.transform);
            // The pastry picture serves as the slot's renderer, its ingredient image and its
            // ingredient parent. It also carries the drag component, so drags start on the
            // picture.
            slot.ingredientParent = slot.slotRenderer.gameObject;
            slot.ingredientImage = slot.slotRenderer;
            SlotIngredientDrag drag = slot.slotRenderer.gameObject.AddComponent<SlotIngredientDrag>();
            drag.SlotRenderer = slot.slotRenderer;
            drag.gridSlot = slot;
            // Coins for this slot use the slot's own transform as their position.
            drag.coinPosition = slot.transform;
            // The lambdas capture this pass's drag, so each slot's picture triggers its own
            // SlotIngredientDrag.
            Trigger(drag.gameObject, EventTriggerType.BeginDrag, data => drag.OnBeginDrag());
            Trigger(drag.gameObject, EventTriggerType.EndDrag, data => drag.OnEndDrag());
            shelfSlots[i] = slot;
        }

        ShopDragger dragger = Node<ShopDragger>("ShopDragger", bakery);
        dragger.bunnyAnimator = bunnyAnimator;
        // The dragged copy of a pastry starts hidden.
        dragger.DragRenderer = Picture("DragPastry", dragger.transform);
        dragger.DragRenderer.gameObject.SetActive(false);

        BoardCoins coins = Node<BoardCoins>("BoardCoins", bakery);
        coins.slotGrid = shop.grid;
        // A coin prototype kept inactive: an Image with the Coin sprite, a LerpCoin, and a Sparkle
        // child as its Particle. BoardCoins keeps the LerpCoin together with the shop grid.
        GameObject coin = Prefab("LerpCoin");
        coin.SetActive(false);
        coin.AddComponent<Image>().sprite = Art("Coin");
        coins.prefab = coin.AddComponent<LerpCoin>();
        coins.prefab.Particle = Node("Sparkle", coin.transform);
    }

    /// <summary>
    /// The clients 0 to 10 and the critic (id -1, last in the list), the node they walk to and the one
    /// they leave by, the drop area there, the request bubble with its previews, the door with its
    /// countdown, and the customer's balloon.
    /// </summary>
    static void BuildClients(Transform bakery, Animator bunnyAnimator)
    {
        clientsManager = Node<ClientsManager>("ClientsManager", bakery);
        Transform root = clientsManager.transform;
        clientsManager.bunnyAnimator = bunnyAnimator;
        // The node clients walk to and the drop area both sit at (-3, 1). The drop area's 2 by 3
        // box covers that spot.
        Transform clientNode = Node("ClientNode", root, -3f, 1f).transform;
        clientsManager.MainClientNode = new Transform[] { clientNode };
        // BackNode sits at -6, where clients and the door also start.
        clientsManager.BackNode = Node("BackNode", root, -6f, 1f).transform;
        Node<BoxCollider2D>("DropArea_0", root, -3f, 1f).size = new Vector2(2f, 3f);

        clientsManager.clients = new List<Client>();
        // The loop uses <=, so it makes one pass more than TotalClients. The extra pass, i ==
        // TotalClients, builds the critic, which is why Critic is read at that index.
        for (int i = 0; i <= ClientsManager.TotalClients; i++)
        {
            bool critic = i == ClientsManager.TotalClients;
            Client client = Node<Client>(critic ? "Critic" : "Client_" + i, root, -6f, 1f);
            client.id = critic ? -1 : i;
            client.isCritic = critic;
            client.mAnimator = client.gameObject.AddComponent<Animator>();
            // Clients start inactive.
            client.gameObject.SetActive(false);
            clientsManager.clients.Add(client);
        }
        clientsManager.Critic = clientsManager.clients[ClientsManager.TotalClients];

        Transform bubbles = Node("RequestBubble", root, -3f, 3.2f).transform;
        // Only the main bubble is built with main = true, and only it gets an Animator.
        requestData = RequestBubble("Bubble", bubbles, 0f, true);
        requestBubble = requestData.gameObject.AddComponent<Animator>();
        clientsManager.requestData = requestData;
        clientsManager.ClientRequestBubble = new Animator[] { requestBubble };
        // Previews sit at x 1.2 and 2.2 and start inactive, because RequestBubble hides non-main
        // bubbles.
        clientsManager.previewDataB = RequestBubble("PreviewB", bubbles, 1.2f, false);
        clientsManager.previewDataC = RequestBubble("PreviewC", bubbles, 2.2f, false);
        // starBar and loveBar exist only on a main bubble, so these lines depend on the true
        // passed above.
        starBar = requestData.starBar.AddComponent<StarBar>();
        starBar.StarFiller = Picture("StarFiller", starBar.transform);
        // Filled type, so the StarFiller's fill amount controls how much of it shows.
        starBar.StarFiller.type = Image.Type.Filled;
        starBar.StarSprite = Art("Star");
        starBar.BubbleAnimator = requestBubble;
        clientsManager.starBar = starBar;
        bubbleLoveBar = requestData.loveBar;

        // The door: its Open clip ends by hiding the countdown (and the bell with it).
        clientsManager.doorAnimator = Node<Animator>("Door", root, -6f, 1f);
        GameObject door = clientsManager.doorAnimator.gameObject;
        clientsManager.doorLight = Picture("DoorLight", door.transform, 0f, 1.5f).gameObject;
        clientsManager.doorCrowd = Node<Animator>("DoorCrowd", door.transform);
        // The countdown has an OpensIn label, with a Closed label 0.5 above it, and starts hidden.
        WaitTimeClients wait = Node<WaitTimeClients>("WaitTime", door.transform, 0f, 2.5f);
        wait.label = Node<TextMeshPro>("OpensIn", wait.transform);
        wait.CloseLabel = Node<TextMeshPro>("Closed", wait.transform, 0f, 0.5f);
        wait.gameObject.SetActive(false);
        // Assigned here, before BuildBell, which then sets its Bell.
        clientsManager.WaitTimeBubble = wait;
        AnimationClipCall opened = door.AddComponent<AnimationClipCall>();
        opened.OnClipCall = new UnityEngine.Events.UnityEvent();
        // wait.Disable is the door's only clip listener. The 0.5 Open state fires TriggerClipCall
        // to reach it.
        opened.OnClipCall.AddListener(wait.Disable);
        clientsManager.doorAnimator.AddState("Open", 0.5f, new string[] { "TriggerClipCall" });

        // The customer's balloon is built on the UI with one chat container and a text label, and
        // starts hidden.
        clientsManager.NpcBalloon = Node<NpcDialogueBalloon>("NpcBalloon", ui, -1f, 4f);
        clientsManager.NpcBalloon.chat = Node<ChatContainer>("Balloon", clientsManager.NpcBalloon.transform);
        clientsManager.NpcBalloon.chat.label = Label("BalloonText", clientsManager.NpcBalloon.chat.transform);
        clientsManager.NpcBalloon.gameObject.SetActive(false);
    }

    /// <summary>
    /// A request bubble: one picture per kind of request (only the first of each is used), and for
    /// the main one the expressions that replace the request when the client is served.
    /// </summary>
    static ClientRequestsData RequestBubble(string name, Transform parent, float x, bool main)
    {
        ClientRequestsData data = Node<ClientRequestsData>(name, parent, x, 0f);
        data.isMainRequest = main;
        Image color = Picture("ColorRequest", data.transform);
        Image shape = Picture("ShapeRequest", data.transform);
        Image book = Picture("BookRequest", data.transform);
        Image shapeMix = Picture("ShapeMixRequest", data.transform);
        Image result = Picture("ResultRequest", data.transform);
        // Each kind has a single-entry array. The color request is stored as a GameObject and the
        // others as Images.
        data.textureImage = new GameObject[] { color.gameObject };
        data.shapeImage = new Image[] { shape };
        data.bookImage = new Image[] { book };
        data.shapeMixImage = new Image[] { shapeMix };
        data.resultImage = new Image[] { result };
        // Collects all five request pictures so the loop can hide them. A bubble therefore starts
        // with no request showing.
        data.orderSprite = new GameObject[] { color.gameObject, shape.gameObject, book.gameObject, shapeMix.gameObject, result.gameObject };
        foreach (GameObject order in data.orderSprite)
            order.SetActive(false);
        // Only a main bubble gets the expressions, loveBar and starBar. On a preview these fields
        // stay unassigned and the whole bubble is hidden instead.
        if (main)
        {
            data.hearthExpression = Picture("HeartExpression", data.transform).gameObject;
            data.sadExpression = Picture("SadExpression", data.transform).gameObject;
            data.hearthExpression.SetActive(false);
            data.sadExpression.SetActive(false);
            data.loveBar = Node("LoveBar", data.transform, 0f, 0.6f);
            // The love bar and the star bar share the spot 0.6 above the bubble, and only the love
            // bar starts visible.
            data.starBar = Node("StarBar", data.transform, 0f, 0.6f);
            data.starBar.SetActive(false);
        }
        else
        {
            data.gameObject.SetActive(false);
        }
        return data;
    }

    /// <summary>
    /// The bell (shown while the shop is closed; its labels: free, price or ad) and its effect, whose
    /// end calls the clients.
    /// </summary>
    static void BuildBell()
    {
        Clock clock = Node<Clock>("BellButton", ui, -6f, 3f);
        // The click handler is Clock.OnBellTap, on a Button added to the Clock's own object.
        Button button = clock.gameObject.AddComponent<Button>();
        button.onClick.AddListener(clock.OnBellTap);
        clock.gameObject.AddComponent<Image>().sprite = Art("Bell");
        clock.AdLabel = Label("AdLabel", clock.transform);
        clock.CurrencyLabel = Label("PriceLabel", clock.transform);
        clock.FreeLabel = Label("FreeLabel", clock.transform);
        // BellFreeLabel is given the same free label as labele.
        clock.FreeLabel.gameObject.AddComponent<BellFreeLabel>().labele = clock.FreeLabel;
        clock.FreeLabel.gameObject.SetActive(false);
        // The bell starts hidden. mixes.BellButton and the wait-time bubble's Bell hold its
        // object, so it depends on BuildTable and BuildClients having run.
        clock.gameObject.SetActive(false);
        mixes.BellButton = clock.gameObject;
        clientsManager.WaitTimeBubble.Bell = clock.gameObject;

        // The effect sits at the bell's position (-6, 3) and knows the bell's object.
        ClockBFD effect = Node<ClockBFD>("BellEffect", ui, -6f, 3f);
        effect.Bell = clock.gameObject;
        effect.OnBFDEnded = new UnityEngine.Events.UnityEvent();
        // When OnBFDEnded fires, clientsManager.ForceTimeReset runs.
        effect.OnBFDEnded.AddListener(clientsManager.ForceTimeReset);
        Animator ring = Node<Animator>("BellRing", effect.transform);
        // The 1.5 Ring state fires TriggerClipCall, which runs effect.DisableBFD through the clip
        // call below.
        ring.AddState("Ring", 1.5f, new string[] { "TriggerClipCall" });
        AnimationClipCall ended = ring.gameObject.AddComponent<AnimationClipCall>();
        ended.OnClipCall = new UnityEngine.Events.UnityEvent();
        ended.OnClipCall.AddListener(effect.DisableBFD);
        // An animator plays its clip when it is enabled.
        OnEnableCall play = ring.gameObject.AddComponent<OnEnableCall>();
        play.Calls = new UnityEngine.Events.UnityEvent();
        // The lambda captures ring, so every enable replays the Ring state from its start.
        play.Calls.AddListener(() => ring.Play("Ring"));
        effect.BFDObject = ring.gameObject;
        // Starts inactive and is given to the effect as BFDObject, so Ring plays each time that
        // object is switched on.
        ring.gameObject.SetActive(false);
    }
}
