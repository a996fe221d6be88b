using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The first-run tutorial: the chain of TutorialBlocks that TutorialManager starts on a fresh game.
/// Each step shows its chat from the Tutorial table; a talking step ends when its chat is closed
/// with a tap, a doing step keeps its hint open until the player does what it asks.
/// </summary>
public static partial class GameStart
{
    static Transform tutorialSteps;
    static FinishTutorialBlock tutorialFinisher;

    static partial void BuildTutorial()
    {
        tutorialSteps = Node("TutorialSteps", tutorialManager.transform).transform;
        tutorialFinisher = tutorialManager.gameObject.AddComponent<FinishTutorialBlock>();
        GameObject bookOnTable = mixes.GetComponentInChildren<TurnOffBook>(true).gameObject;

        // The intro: the first client, baked for and served step by step.
        DelayedTutorialBlock start = Step<DelayedTutorialBlock>("Tutorial_Start", null);
        start.delay = 1f;
        TutorialBlock welcome = Step<TutorialBlock>("Tutorial_Welcome", "tutorial_welcome");
        welcome.OnBlockStart.AddListener(bunny.SwitchOn);
        DelayedTutorialBlock firstClient = Step<DelayedTutorialBlock>("Tutorial_FirstClientComes", null);
        firstClient.delay = 2f;
        firstClient.OnBlockStart.AddListener(clientsManager.TriggerTutorialStart);
        TutorialBlock order = Step<TutorialBlock>("Tutorial_FirstClient", "tutorial_first_client");
        TutorialBlock shape = Step<TutorialBlockOnDrag>("Tutorial_DragShape", "tutorial_drag_shape");
        TutorialBlock filling = Step<TutorialBlockOnDrag>("Tutorial_DragFilling", "tutorial_drag_filling");
        TutorialBlockOnMix cook = Step<TutorialBlockOnMix>("Tutorial_PressCook", "tutorial_press_cook");
        cook.onMixStart = true;
        TutorialBlock bake = Step<TutorialBlockOnMix>("Tutorial_TapBake", "tutorial_tap_bake");
        TutorialBlock serve = Step<TutorialBlockSatisfied>("Tutorial_DragPastry", "tutorial_drag_pastry");
        TutorialBlockOnCoins coins = Step<TutorialBlockOnCoins>("Tutorial_CollectCoins", "tutorial_collect_coins");
        // The intro pays five coins a client, and a fresh wallet is empty.
        coins.TotalCoins = 4;

        // The second round: three clients; the shop closes when the last one leaves.
        TutorialBlock second = Step<TutorialBlock>("Tutorial_SecondRound", "tutorial_second_round");
        second.OnBlockFinish.AddListener(() => tutorialFinisher.EndStep(1));
        second.OnBlockFinish.AddListener(clientsManager.TriggerTutorialStart);
        TutorialBlock rank = Step<TutorialBlock>("Tutorial_Rank", "tutorial_rank");
        rank.OnBlockFinish.AddListener(() => tutorialFinisher.EndStep(3));
        TutorialBlock served = Step<TutorialBlockOnClientsEmpty>("Tutorial_ServeAll", null);
        served.OnBlockFinish.AddListener(tutorialManager.FinishSecondTutorial);

        // The bell, free in the tutorial, calls the clients back; using it ends the intro.
        TutorialBlock closed = Step<TutorialBlock>("Tutorial_ShopClosed", "tutorial_shop_closed");
        TutorialBlock bell = Step<TutorialBlockOnBellUsed>("Tutorial_UseBell", "tutorial_use_bell");
        bell.OnBlockStart.AddListener(mixes.BellButton.SwitchOn);
        bell.OnBlockFinish.AddListener(() => tutorialFinisher.EndStep(4));
        bell.OnBlockFinish.AddListener(() => tutorialFinisher.EndStep(0));
        bell.OnBlockFinish.AddListener(recipeBookButton.gameObject.SwitchOn);
        bell.OnBlockFinish.AddListener(bookOnTable.SwitchOn);
        Chain(start, welcome, firstClient, order, shape, filling, cook, bake, serve, coins, second, rank, served, closed, bell);

        // Started by Inventory when the coins first reach the next book's price.
        TutorialBlock bookCoins = Step<TutorialBlock>("Tutorial_BookCoins", "tutorial_book_coins");
        bookCoins.OnBlockStart.AddListener(() => tutorialFinisher.EndStep(2));
        TutorialBlock bookOpen = Step<TutorialBlockOnSelectorOpen>("Tutorial_BookOpen", "tutorial_book_open");
        TutorialBlock bookBuy = Step<TutorialBlock>("Tutorial_BookBuy", "tutorial_book_buy");
        Chain(bookCoins, bookOpen, bookBuy);

        tutorialManager.StartBlock = start;
        tutorialManager.SecondTutorialBlock = second;
        tutorialManager.RankSystemBlock = rank;
        tutorialManager.BellTutorialBlock = bell;
        tutorialManager.BookTutorialBlock = bookCoins;
    }

    /// <summary>
    /// A hidden step, with its chat when it has one: a plain block ends when its chat is tapped
    /// away; the others keep their hint (locked, taps pass) until they finish, then close it.
    /// </summary>
    static T Step<T>(string name, string chatId) where T : TutorialBlock
    {
        T block = Node<T>(name, tutorialSteps);
        block.OnBlockStart = new UnityEvent();
        block.OnBlockFinish = new UnityEvent();
        if (chatId != null)
        {
            ChatTriggerer chatTriggerer = block.gameObject.AddComponent<ChatTriggerer>();
            chatTriggerer.MessageID = chatId;
            chatTriggerer.container = eChatContainer.Bottom;
            chatTriggerer.OnChatEnded = new UnityEvent();
            block.OnBlockStart.AddListener(chatTriggerer.Trigger);
            if (typeof(T) == typeof(TutorialBlock))
            {
                chatTriggerer.OnChatEnded.AddListener(block.Finish);
            }
            else
            {
                chatTriggerer.locked = true;
                chatTriggerer.blocksTaps = false;
                block.OnBlockFinish.AddListener(chat.CloseChat);
            }
        }
        block.gameObject.SetActive(false);
        return block;
    }

    static void Chain(params TutorialBlock[] blocks)
    {
        for (int i = 0; i + 1 < blocks.Length; i++)
            blocks[i].NextStep = blocks[i + 1];
    }
}
