/*
 * Builds the kitchen side of the scene at startup in code. It starts with the cook book window and
 * then a MiniGameManager holding one RecipeMiniGameList per row of kitchenGames. Next come the
 * camera targeter, the winner screen, the three canvas messages and the new-ingredient window,
 * with the micro-game prefabs built last. Each recipe's kitchen prefab keeps the list of
 * micro-game types it may use. Each micro-game is a prefab with its own tutorial window. Callbacks
 * that need an object are bound through the extension methods at the end of the file.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The kitchen: the cook book window, MiniGameManager with each recipe's kitchen, the
/// micro-game prefabs the kitchens load, the Start/Perfect/Bad messages, the winner screen and the
/// new-ingredient window.
/// </summary>
public static partial class GameStart
{
    /// <summary>
    /// The micro-games each recipe's kitchen draws its three steps from, by recipe id - 1.
    /// </summary>
    static readonly eMicroTypes[][] kitchenGames =
    {
        new[] { eMicroTypes.Tap, eMicroTypes.Roll, eMicroTypes.Oven, eMicroTypes.Punch, eMicroTypes.Bounce },
        new[] { eMicroTypes.Eggs, eMicroTypes.Roll, eMicroTypes.Oven, eMicroTypes.Turnip },
        new[] { eMicroTypes.Clawbert, eMicroTypes.Tap, eMicroTypes.Climb, eMicroTypes.Eggs },
        new[] { eMicroTypes.Turnip, eMicroTypes.Punch, eMicroTypes.Climb, eMicroTypes.Clawbert, eMicroTypes.Bounce }
    };

    static partial void BuildKitchen()
    {
        BuildCookBook();

        // The manager and KitchenRoot are given a null parent, so neither sits under the UI or
        // bakery objects.
        MiniGameManager manager = Node<MiniGameManager>("MiniGameManager", null);
        manager.kitchenParent = Node("KitchenRoot", null).transform;
        // One list per row, so kitchenGames' row count sets how many recipes have kitchens. For
        // example, row 1 (recipe 2) offers Eggs, Roll, Oven and Turnip.
        manager.recipes = new RecipeMiniGameList[kitchenGames.Length];
        for (int i = 0; i < kitchenGames.Length; i++)
        {
            // CreateInstance makes the list in memory only, and it is named by recipe, e.g.
            // RecipeMiniGameList_1.
            RecipeMiniGameList list = ScriptableObject.CreateInstance<RecipeMiniGameList>();
            list.name = "RecipeMiniGameList_" + (i + 1);
            list.RecipeKitchenPrefab = Prefab("Kitchen_" + (i + 1)).AddComponent<Kitchen>();
            // new List copies the row, so changes to a kitchen's list leave kitchenGames
            // unchanged.
            list.RecipeKitchenPrefab.avaiableMicroGames = new List<eMicroTypes>(kitchenGames[i]);
            list.RecipeKitchenPrefab.MicroGameScreen = Node("MicroGameScreen", list.RecipeKitchenPrefab.transform).transform;
            manager.recipes[i] = list;
        }

        // The Targeter is given the main camera's transform as its Target.
        Node<Targeter>("Targeter", null).Target = mainCamera.transform;

        WinnerUI winner = Node<WinnerUI>("WinnerUI", ui);
        // Five rank sprites, one per index cast to eRank. Concatenating an enum gives its name, or
        // its number if the value has no name.
        winner.RankImage = Figure("RankImage", winner.transform);
        winner.Ranks = new Sprite[5];
        for (int i = 0; i < winner.Ranks.Length; i++)
            winner.Ranks[i] = Art("Rank_" + (eRank)i);
        winner.gameObject.SetActive(false);
        // canvasManager reaches the winner screen through winnerUI, which starts hidden.
        canvasManager.winnerUI = winner;

        // Each message plays its clip when enabled and hides itself at the clip's end.
        Animator[] messages = new Animator[3];
        for (int i = 0; i < messages.Length; i++)
        {
            // Names come from eCanvasMessage values 0 to 2, and each text reads the value's name
            // followed by "!".
            messages[i] = Node<Animator>((eCanvasMessage)i + "Message", ui);
            Label("Text", messages[i].transform, (eCanvasMessage)i + "!");
            // The 1-second Show state fires TriggerClipCall. PlayShow starts it on enable, and
            // SwitchOff hides the message at the clip call.
            messages[i].AddState("Show", 1f, new[] { "TriggerClipCall" });
            OnEnableCall onEnable = messages[i].gameObject.AddComponent<OnEnableCall>();
            onEnable.Calls = new UnityEvent();
            onEnable.Calls.AddListener(messages[i].PlayShow);
            AnimationClipCall clipCall = messages[i].gameObject.AddComponent<AnimationClipCall>();
            clipCall.OnClipCall = new UnityEvent();
            clipCall.OnClipCall.AddListener(messages[i].gameObject.SwitchOff);
            messages[i].gameObject.SetActive(false);
        }
        // Handed to canvasManager by field name through Serialized, in eCanvasMessage order.
        Serialized(canvasManager, "Messages", messages);

        BFD_NewIngredient newIngredient = Node<BFD_NewIngredient>("NewIngredient", ui);
        newIngredient.BreadPreview = Picture("NewBread", newIngredient.transform);
        newIngredient.label = Label("NewIngredientLabel", newIngredient.transform);
        newIngredient.colorRenderer = Picture("NewIngredientTab", newIngredient.transform);
        // A single tab color, (1, 0.8, 0.4).
        newIngredient.BfdTabColors = new[] { new Color(1f, 0.8f, 0.4f) };
        newIngredient.shop = shop;
        // The OK button calls DisableBFDShop, and the window knows the shop from the bakery build.
        MakeButton("NewIngredientOkButton", newIngredient.transform, newIngredient.DisableBFDShop, 0f, -1f);
        newIngredient.gameObject.SetActive(false);
        canvasManager.newIngredientBfd = newIngredient;

        BuildMicroGames();
    }

    /// <summary>
    /// The cook book window: one slot per recipe (a tap chooses an unlocked one), Cook, the
    /// next-recipe purchase and a close button; opened by CookBookButton.
    /// </summary>
    static void BuildCookBook()
    {
        // CookBook goes on a UI image, so the window has a picture of its own.
        CookBook book = Picture("CookBook", ui).gameObject.AddComponent<CookBook>();
        // One slot per recipe. Slot i is CookBookSlot_(i + 1) at x -1.5 + i, so the fourth sits at
        // 1.5.
        book.slots = new CookBookSlot[Recipes.TotalRecipes];
        for (int i = 0; i < book.slots.Length; i++)
        {
            Button button = MakeButton("CookBookSlot_" + (i + 1), book.transform, null, -1.5f + i, 0.5f);
            CookBookSlot slot = button.gameObject.AddComponent<CookBookSlot>();
            slot.BreadRenderer = Picture("Bread", slot.transform);
            slot.OnUnlockedTap = new UnityEvent();
            // slot is declared inside the loop, so each listener chooses its own slot.
            slot.OnUnlockedTap.AddListener(() => book.ChooseSlot(slot));
            // A click calls slot.OnTap. The ChooseSlot listener hangs on OnUnlockedTap instead.
            button.onClick.AddListener(slot.OnTap);
            book.slots[i] = slot;
        }
        book.selectedBG = Picture("SelectedRecipe", book.transform).transform;
        book.CookButton = MakeButton("CookBookCookButton", book.transform, book.StartCooking, 0f, -1f);
        book.PurchaseButton = MakeButton("RecipePurchaseButton", book.transform, book.PurchaseNextRecipe, 1f, -1f);
        // The close button deactivates the window, and CookBookButton below activates it.
        MakeButton("CookBookCloseButton", book.transform, book.gameObject.SwitchOff, 1.5f, 1.5f);
        book.gameObject.SetActive(false);

        MakeButton("CookBookButton", ui, book.gameObject.SwitchOn, -1.5f, -3.5f);
        // UIWindows may still be null, so ?? starts from an empty array. The book is added to any
        // windows already listed rather than replacing them.
        List<GameObject> windows = new List<GameObject>(canvasManager.UIWindows ?? new GameObject[0]);
        windows.Add(book.gameObject);
        canvasManager.UIWindows = windows.ToArray();
    }

    /// <summary>
    /// The micro-game prefabs, each registered where Kitchen loads it ("MicroGames/MicroGame_" + type).
    /// </summary>
    static void BuildMicroGames()
    {
        // The player starts at origin (0, -0.5), and the rope runs up to its end at 1.5.
        MicroGame_Tap tap = MicroGame<MicroGame_Tap>(eMicroTypes.Tap, "Tap fast to pull the rope!");
        tap.origin = Node("RopeStart", tap.transform, 0f, -0.5f).transform;
        tap.end = Node("RopeEnd", tap.transform, 0f, 1.5f).transform;
        tap.Player = Figure("RopeBunny", tap.transform, 0f, -0.5f).transform;
        tap.rope = Figure("Rope", tap.transform);
        tap.CircleFill = Fill("TapTimer", tap.transform);
        // (0, 1, 0) is pure green, and the turnip game reuses this color and RedColor for its
        // timer.
        tap.GreenColor = new Color(0f, 1f, 0f);
        tap.RedColor = Color.red;
        // PullButton calls CallPoint, as the other tap games' buttons do.
        MakeButton("PullButton", tap.transform, tap.CallPoint, 0f, -2f);

        // MicroGame_Fall is registered under the Bounce type.
        MicroGame_Fall fall = MicroGame<MicroGame_Fall>(eMicroTypes.Bounce, "Move to keep the ball bouncing!");
        fall.player = Paddle("BouncePaddle", fall.transform).transform;
        // The paddle's own notifier is both the event owner and the listener target. BounceCaught
        // then finds the MicroGame_Fall above it.
        fall.player.GetComponent<OnCollisionNotify>().OnCollision.AddListener(fall.player.GetComponent<OnCollisionNotify>().BounceCaught);
        fall.ball = Ball("BounceBall", fall.transform, 1.5f);
        // A bounciness of 1 makes the ball leave the paddle at the speed it arrived.
        fall.ball.GetComponent<Collider2D>().sharedMaterial = new PhysicsMaterial2D { bounciness = 1f };
        // Matches the height Ball placed it at, 1.5, so a reset returns it to where it started.
        fall.OriginalBallPosition = new Vector3(0f, 1.5f, 0f);
        // The paddle moves within x -1.5 to 1.5.
        fall.MinX = -1.5f;
        fall.MaxX = 1.5f;
        fall.ScoreLabel = Node<TextMeshPro>("BounceScore", fall.transform, 0f, 2.5f);
        fall.ScoreObjects = Marks("BounceMark_", fall.transform);

        MicroGame_CatchEggs eggs = MicroGame<MicroGame_CatchEggs>(eMicroTypes.Eggs, "Move to catch the eggs!");
        eggs.player = Paddle("EggBasket", eggs.transform).transform;
        // The same pattern as the bounce game, bound through EggCaught, but without a bouncy
        // material.
        eggs.player.GetComponent<OnCollisionNotify>().OnCollision.AddListener(eggs.player.GetComponent<OnCollisionNotify>().EggCaught);
        eggs.ball = Ball("Egg", eggs.transform, 2f);
        // Matches the egg's starting height of 2.
        eggs.OriginalBallPosition = new Vector3(0f, 2f, 0f);
        eggs.MinX = -1.5f;
        eggs.MaxX = 1.5f;
        eggs.ScoreLabel = Node<TextMeshPro>("EggScore", eggs.transform, 0f, 2.5f);
        eggs.ScoreObjects = Marks("EggMark_", eggs.transform);

        // The bar runs from -1.5 to 1.5 at y 1, and the good zone C to D covers -0.3 to 0.3 in the
        // middle. The flame starts at A.
        MicroGame_Oven oven = MicroGame<MicroGame_Oven>(eMicroTypes.Oven, "Smash when the flame is in the middle!");
        oven.BarPointA = Node("OvenBarStart", oven.transform, -1.5f, 1f).transform;
        oven.BarPointB = Node("OvenBarEnd", oven.transform, 1.5f, 1f).transform;
        oven.ScorePointC = Node("OvenGoodStart", oven.transform, -0.3f, 1f).transform;
        oven.ScorePointD = Node("OvenGoodEnd", oven.transform, 0.3f, 1f).transform;
        oven.Flame = Figure("Flame", oven.transform, -1.5f, 1f).transform;
        oven.HammerRenderer = Figure("Hammer", oven.transform, 0f, 0.5f);
        oven.HammerAnimator = oven.HammerRenderer.gameObject.AddComponent<Animator>();
        oven.HammerUp = Art("Hammer_Up");
        oven.HammerDown = Art("Hammer_Down");
        // The hammer's idle value is 0.5 and its hit value 0.
        oven.IdlePosition = 0.5f;
        oven.HittedPosition = 0f;
        oven.DoughRenderer = Figure("OvenDough", oven.transform, 0f, -0.5f);
        oven.NormalDough = Art("Dough_Normal");
        oven.GoodDough = Art("Dough_Good");
        oven.BadDough = Art("Dough_Bad");
        MakeButton("HammerButton", oven.transform, oven.CallPoint, 0f, -2f);

        // The climber starts at origin (0, -1), and the top is at 1.5.
        MicroGame_Climb climb = MicroGame<MicroGame_Climb>(eMicroTypes.Climb, "Tap fast to climb to the top!");
        climb.origin = Node("ClimbStart", climb.transform, 0f, -1f).transform;
        climb.end = Node("ClimbTop", climb.transform, 0f, 1.5f).transform;
        climb.Player = Figure("Climber", climb.transform, 0f, -1f).transform;
        climb.rope = Figure("ClimbRope", climb.transform);
        MakeButton("ClimbButton", climb.transform, climb.CallPoint, 0f, -2f);

        // MicroGame_Onions is registered under the Turnip type.
        MicroGame_Onions onions = MicroGame<MicroGame_Onions>(eMicroTypes.Turnip, "Pick all the turnips, nothing else!");
        onions.clickables = new OnClickSprite[10];
        for (int i = 0; i < onions.clickables.Length; i++)
        {
            // Ten patches in two rows of five: i % 5 gives x -2 to 2, and i < 5 puts the first row
            // at y 1. For example, i = 7 lands at (0, 0).
            OnClickSprite patch = Node<OnClickSprite>("Patch_" + i, onions.transform, -2f + i % 5, i < 5 ? 1f : 0f);
            patch.sRenderer = patch.gameObject.AddComponent<SpriteRenderer>();
            patch.OnClick = new UnityEvent();
            // Each patch reports itself through PickTurnip.
            patch.OnClick.AddListener(patch.PickTurnip);
            onions.clickables[i] = patch;
        }
        onions.CorrectSprite = Art("Turnip");
        // The wrong sprites are Onion and Radish, alongside the single correct Turnip.
        onions.IncorrectSprite = new[] { Art("Onion"), Art("Radish") };
        onions.CircleFill = Fill("TurnipTimer", onions.transform);
        onions.GreenColor = tap.GreenColor;
        onions.RedColor = tap.RedColor;

        MicroGame_Clawbert claw = MicroGame<MicroGame_Clawbert>(eMicroTypes.Clawbert, "Drop the cherry on the cake!");
        claw.BarPointA = Node("ClawBarStart", claw.transform, -1.5f, 1.5f).transform;
        claw.BarPointB = Node("ClawBarEnd", claw.transform, 1.5f, 1.5f).transform;
        claw.Claw = Figure("Claw", claw.transform, 0f, 1.5f);
        claw.HammerAnimator = claw.Claw.gameObject.AddComponent<Animator>();
        // The cherry hangs 0.4 under the claw as its child, and a gravity scale of 0 keeps it from
        // falling on its own.
        claw.cherry = Ball("Cherry", claw.Claw.transform, -0.4f);
        claw.cherry.gravityScale = 0f;
        SpriteRenderer cake = Figure("Cake", claw.transform, 0f, -1f);
        // The cake has a 0.8 by 0.4 collider, and a hit on it calls claw.TriggerCake.
        cake.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.4f);
        OnCollisionNotify onCake = cake.gameObject.AddComponent<OnCollisionNotify>();
        onCake.OnCollision = new UnityEvent();
        onCake.OnCollision.AddListener(claw.TriggerCake);
        MakeButton("ClawButton", claw.transform, claw.CallPoint, 0f, -2f);

        // The punch window opens at each StartPunchRange and closes at each EndPunchRange of this cycle.
        MicroGame_Punch punch = MicroGame<MicroGame_Punch>(eMicroTypes.Punch, "Punch when the target shows!");
        punch.gameAnimator = punch.gameObject.AddComponent<Animator>();
        punch.gameAnimator.AddState("Trigger", 0.5f, new[] { "StartPunchRange" }, "PunchRange");
        punch.gameAnimator.AddState("PunchRange", 1f, new[] { "EndPunchRange" }, "Trigger");
        // Disabled at build, so the punch cycle does not run until the animator is enabled.
        punch.gameAnimator.enabled = false;
        Figure("PunchBunny", punch.transform, -0.8f, 0f);
        Figure("PunchTarget", punch.transform, 0.8f, 0f);
        MakeButton("PunchButton", punch.transform, punch.CallPoint, 0f, -2f);

        MicroGame_Roll roll = MicroGame<MicroGame_Roll>(eMicroTypes.Roll, "Drag the rolling pin up and down!");
        // The pin's range, -1.5 to 1.5, matches RollTop and RollBottom. The upper and lower marks
        // sit inside it at 1 and -1.
        roll.minRollCord = -1.5f;
        roll.maxRollCord = 1.5f;
        roll.UpperPoint = Node("RollUpperMark", roll.transform, 0f, 1f).transform;
        roll.BottomPoint = Node("RollLowerMark", roll.transform, 0f, -1f).transform;
        Node("RollTop", roll.transform, 0f, 1.5f);
        Node("RollBottom", roll.transform, 0f, -1.5f);
        roll.Dough = Figure("RollDough", roll.transform);
        // Three dough sprites and two score values, 2 and 4.
        roll.DoughSprites = new[] { Art("Dough_0"), Art("Dough_1"), Art("Dough_2") };
        roll.DoughScores = new[] { 2, 4 };
        roll.Roll = Figure("RollingPin", roll.transform, 0f, -1f).transform;
        // Both drag events go through extension methods that drop the event data.
        Trigger(roll.Roll.gameObject, EventTriggerType.BeginDrag, roll.BeginRoll);
        Trigger(roll.Roll.gameObject, EventTriggerType.Drag, roll.DragRoll);
        roll.fill = Fill("RollTimer", roll.transform);
        // The roll game has its own MicroTimer and fill ring.
        roll.timer = roll.gameObject.AddComponent<MicroTimer>();
    }

    /// <summary>
    /// A micro-game prefab with its tutorial window, whose play button hides the window and calls Play.
    /// </summary>
    static T MicroGame<T>(eMicroTypes type, string hint) where T : MicroGame_Base
    {
        // The enum's name forms the name and the path, so Tap gives MicroGame_Tap under
        // MicroGames/MicroGame_Tap.
        T game = Prefab("MicroGame_" + type, "MicroGames/MicroGame_" + type).AddComponent<T>();
        game.TutorialWindow = Picture(type + "Tutorial", game.transform, 0f, -1f).gameObject;
        Label("Hint", game.TutorialWindow.transform, hint);
        // The play button both hides the tutorial window and calls game.Play.
        Button play = MakeButton(type + "PlayButton", game.TutorialWindow.transform, game.TutorialWindow.SwitchOff);
        play.onClick.AddListener(game.Play);
        // The tutorial window starts hidden.
        game.TutorialWindow.SetActive(false);
        return game;
    }

    /// <summary>
    /// A sprite in the world, with a placeholder of that name.
    /// </summary>
    static SpriteRenderer Figure(string name, Transform parent, float x = 0f, float y = 0f)
    {
        SpriteRenderer figure = Node<SpriteRenderer>(name, parent, x, y);
        figure.sprite = Art(name);
        return figure;
    }

    /// <summary>
    /// A filled image, as the micro-games' countdown rings are.
    /// </summary>
    static Image Fill(string name, Transform parent)
    {
        // Every ring gets the same spot, (1.8, 2.5), and the Filled type, so its fill amount sets
        // how much shows.
        Image fill = Picture(name, parent, 1.8f, 2.5f);
        fill.type = Image.Type.Filled;
        return fill;
    }

    /// <summary>
    /// A falling ball (tagged Goal, as the paddles' notifiers expect) above its parent.
    /// </summary>
    static Rigidbody2D Ball(string name, Transform parent, float y)
    {
        Rigidbody2D ball = Figure(name, parent, 0f, y).gameObject.AddComponent<Rigidbody2D>();
        // Tagged Goal and given a 0.15 circle collider, so a paddle's box collider can touch it.
        ball.tag = "Goal";
        ball.gameObject.AddComponent<CircleCollider2D>().radius = 0.15f;
        return ball;
    }

    /// <summary>
    /// A paddle that follows the mouse and notifies when the ball touches it.
    /// </summary>
    static OnCollisionNotify Paddle(string name, Transform parent)
    {
        SpriteRenderer paddle = Figure(name, parent, 0f, -0.5f);
        // A 0.8 by 0.2 box. The event starts with no listeners, and each caller adds the one it
        // needs.
        paddle.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.2f);
        OnCollisionNotify notify = paddle.gameObject.AddComponent<OnCollisionNotify>();
        notify.OnCollision = new UnityEvent();
        return notify;
    }

    /// <summary>
    /// Five score markers, hidden until the points light them.
    /// </summary>
    static GameObject[] Marks(string name, Transform parent)
    {
        GameObject[] marks = new GameObject[5];
        for (int i = 0; i < marks.Length; i++)
            marks[i] = Figure(name + i, parent, -1f + 0.5f * i, 2.2f).gameObject;
        return marks;
    }

    // The listeners below stand for the scene's persistent calls that passed an object along; each
    // is bound to an object of the prefab, so a clone's listener is bound to the clone's object.

    static void SwitchOff(this GameObject target)
    {
        target.SetActive(false);
    }

    static void SwitchOn(this GameObject target)
    {
        target.SetActive(true);
    }

    static void PlayShow(this Animator message)
    {
        message.Play("Show");
    }

    static void BounceCaught(this OnCollisionNotify paddle)
    {
        // GetComponentInParent searches the paddle and its parents. Outside a MicroGame_Fall it
        // returns null and this call throws.
        paddle.GetComponentInParent<MicroGame_Fall>().OnPlayerCollision(paddle);
    }

    static void EggCaught(this OnCollisionNotify basket)
    {
        // Like BounceCaught, but it finds the MicroGame_CatchEggs above the basket.
        basket.GetComponentInParent<MicroGame_CatchEggs>().OnPlayerCollision(basket);
    }

    static void PickTurnip(this OnClickSprite patch)
    {
        // The patch passes itself, so the game knows which patch was picked.
        patch.GetComponentInParent<MicroGame_Onions>().OnionSelected(patch);
    }

    static void BeginRoll(this MicroGame_Roll roll, BaseEventData data)
    {
        // The event data is ignored. The extra parameter exists only so the method fits
        // EventTrigger's callback.
        roll.StartDrag();
    }

    static void DragRoll(this MicroGame_Roll roll, BaseEventData data)
    {
        roll.OnDrag();
    }
}
