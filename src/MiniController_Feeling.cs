using UnityEngine;
using UnityEngine.UI;

public partial class MiniController_Feeling : MiniController_Base
{
    public Sprite Empty;
    public GameObject[] HideOnSelection;
    public GameObject EndWindow;
    public Image Selection;
    public Image FeelingSelection;
    private int SelectedFeelingIndex = 0;
    public Image FillingSelection;
    private int SelectedFillingIndex = 0;
    public int currentIndex;
    float NextImageDelay;
    public Animator bunnyAnimator;
    public override void AddScore(int value)
    {
        base.AddScore(value);

    }
    public override void Finish()
    {
        base.Finish();

        // Runs after base.Finish, so the selection is reported once the screen is already hidden.
        MiniGameManager.InjectSubType(SelectedFeelingIndex, SelectedFillingIndex, Fillings.Length);
    }

    public override void Trigger()
    {
        base.Trigger();


        // Restarting at step 0 sends FixedUpdate back to cycling feelings and Update back to
        // waiting for the feeling choice.
        step = 0;
        FeelingSelection.sprite = null;
        FillingSelection.sprite = null;
        EndWindow.SetActive(false);

        bunnyAnimator.SetTrigger("Action Think");
        //Scale is necesary because when the mix is using the right trigger, it changes to look on the left side of the oven, so we need to reset it.. its due bad configured blend trees
        bunnyAnimator.transform.parent.localScale = new Vector3(1,1,1);
            FeelingSelection.sprite = Empty;
        FillingSelection.sprite = Empty;
        for (int i = 0; i < HideOnSelection.Length; i++)
        {
            HideOnSelection[i].SetActive(true);

        }
    }
    /// <summary>
    /// Cycles the displayed feeling every 0.4 seconds, wrapping to the first one after the last.
    /// </summary>
    private void FeelingUpdate()
    {

        if (NextImageDelay < Time.time)
        {
            currentIndex++;
            NextImageDelay = Time.time + 0.4f;
            // Wrap check comes after the increment, so currentIndex always stays inside the
            // Feeling array when it is read.
            if (currentIndex >= Feeling.Length)
                currentIndex = 0;

            Selection.sprite = Feeling[currentIndex];
        }
    }
    /// <summary>
    /// Same cycling as FeelingUpdate, but over the Fillings array, keeping the index from the
    /// previous step.
    /// </summary>
    private void FillingUpdate()
    {
        if (NextImageDelay < Time.time)
        {
            currentIndex++;
            NextImageDelay = Time.time + 0.4f;
            if (currentIndex >= Fillings.Length)
                currentIndex = 0;

            Selection.sprite = Fillings[currentIndex];
        }
    }
    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            // Zeroing the delay makes the next FixedUpdate advance the image right away instead of
            // waiting out the 0.4 seconds.
            NextImageDelay = 0;
            if (step == 0)
            {
                step++;
                SelectedFeelingIndex = currentIndex;
                FeelingSelection.sprite = Selection.sprite;

                bunnyAnimator.SetTrigger("Expression Focus");
                //Scale is necesary because when the mix is using the right trigger, it changes to look on the left side of the oven, so we need to reset it.. its due bad configured blend trees
                bunnyAnimator.transform.parent.localScale = new Vector3(-1, 1, 1);
            }
            else
            if (step == 1) //only make this selection once
            {

                //Scale is necesary because when the mix is using the right trigger, it changes to look on the left side of the oven, so we need to reset it.. its due bad configured blend trees
                bunnyAnimator.transform.parent.localScale = new Vector3(1, 1, 1);

                step++;
                SelectedFillingIndex = currentIndex;

                FillingSelection.sprite = Selection.sprite;
                bunnyAnimator.SetTrigger("Action Celebrate");
                bunnyAnimator.SetTrigger("Expression Happy");
                for (int i = 0; i < HideOnSelection.Length; i++)
                {

                    HideOnSelection[i].SetActive(false);
                }

                // The end window is delayed so the celebrate animation can play first.
                Invoke("ShowEndWindow", 1.1f);
            }

        }
    }

    void ShowEndWindow()
    {
        EndWindow.SetActive(true);
    }

    int step;
    /// <summary>
    /// Step 0 cycles feelings, step 1 cycles fillings; from step 2 the image stops changing.
    /// </summary>
    void FixedUpdate()
    {
        switch (step)
        {
            case 0:
                FeelingUpdate();
                break;
            case 1:
                FillingUpdate();
                break;

        }

    }
}
