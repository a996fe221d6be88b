/*
 * Chooses what kind of request a client makes and shows that request in the client's speech
 * bubble. GetCommonRequest, GetUncommonRequest and GetTutorialRequest return an eRequests value,
 * either from random thresholds or from a fixed tutorial sequence. Each display method first hides
 * the bubble's request visuals through DeactivateAllClientRequests and then turns on only the one
 * it needs. Shape sprites are picked from the inspector lists by recipe id and by the shape's
 * position in the recipe. SetExpression and ResetBubble switch the mood icons and bars that take
 * the place of the order. The display methods only touch element 0 of each array, whatever client
 * id is passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClientRequestsData : MonoBehaviour
{
    public bool isMainRequest;

    /// <summary>
    /// Set in Awake only by the first component that has isMainRequest ticked.
    /// </summary>
    public static ClientRequestsData instance;

    // Textures for color requests
    public GameObject[] textureImage;

    // Shape request Sprites List
    public Image[] shapeImage;

    // Recipe book Sprites List 
    public Image[] bookImage;

    // Shape and color request Sprites List
    public RawImage[] colorMixImage;
    public Image[] shapeMixImage;

    // Result image 
    public Image[] resultImage;

    public GameObject[] anyResultImage;

    // Speech bubble for client 
    public GameObject[] orderBubbles;

    // Shapes sprites list
    public List<Sprite> clientShapeIngredientsSprite;

    // Mix of shapes and colors
    public List<Sprite> clientShapeMixIngredientsSprite;

    // Colors
    public List<Texture> ingredientsTexture;

    // Recipe book
    public List<Sprite> clientRequestBooks;
    public GameObject[] orderSprite;
    public GameObject loveBar;
    public GameObject starBar;
    public GameObject sadExpression;
    public GameObject hearthExpression;

    private void Awake()
    {
        // Later components, and any without the flag, leave instance as it is, so several bubbles
        // can exist while only one is reachable through the static field.
        if (instance == null && isMainRequest)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Below 0.9 returns Result, then Color up to 0.92, Shape up to 0.94 and ColorShape for the rest.
    /// </summary>
    public static eRequests GetCommonRequest()
    {
        // Random.value lies in [0,1], so the bands are about 90% Result, 2% Color, 2% Shape and 6%
        // ColorShape. For example, 0.91 gives Color, 0.93 gives Shape and 0.95 gives ColorShape. A
        // value of exactly 0.92 or 1.0 matches no band and reaches the error log, returning Color.
        float rand = Random.value;
        if (rand < 0.9f)
        {
            return eRequests.Result;
        }
        else if (rand >= 0.9f && rand < 0.92f)
        {
            return eRequests.Color;
        }
        else if (rand > 0.92f && rand < 0.94f)
        {
            return eRequests.Shape;
        }
        else if (rand > 0.92f && rand < 1.0f)
        {
            return eRequests.ColorShape;
        }
        else
        {
            Debug.LogError("Random didn't work");
        }

        return eRequests.Color;
    }

    /// <summary>
    /// More randomized rare requests,
    /// We want to enforce the rarity of the more uncommon and unique requests
    /// </summary>
    /// <returns></returns>
    public eRequests GetUncommonRequest()
    {
        // Makes two draws. When the first is above 0.90, the second picks one of four quarters:
        // LockedColor, LockedShape, Result or Any. Otherwise the second draw picks Color below
        // 0.24, Shape up to 0.56, ColorShape up to 0.70, Result up to 0.90 and Any above that. For
        // example, 0.5 then 0.6 gives ColorShape. A first draw of exactly 0.90 falls through to
        // the final log and returns Color.
        float rand = Random.value;
        if (rand > 0.90f)
        {
            // Uncommon requests, next level movements
            float rareRand = Random.value;
            if (rareRand < 0.25f)
            {
                return eRequests.LockedColor;
            }
            else if (rareRand > 0.25f && rareRand < 0.50f)
            {
                return eRequests.LockedShape;
            }
            else if (rareRand > 0.50f && rareRand < 0.75f)
            {
                return eRequests.Result;
            }
            else if (rareRand > 0.75f && rareRand < 1.00f)
            {
                return eRequests.Any;
            }
            else
            {
                Debug.LogError("Random didn't work");
                return eRequests.Color;
            }
        }
        else if (rand < 0.90f)
        {
            // Common requests
            float randcom = Random.value;
            if (randcom < 0.24f)
            {
                return eRequests.Color;
            }
            else if (randcom > 0.24f && randcom < 0.56f)
            {
                return eRequests.Shape;
            }
            else if (randcom > 0.56f && randcom < 0.70f)
            {
                return eRequests.ColorShape;
            }
            else if (randcom > 0.70f && randcom < 0.90f)
            {
                return eRequests.Result;
            }
            else if (randcom > 0.90f && randcom < 1.00f)
            {
                return eRequests.Any;
            }
            else
            {
                Debug.LogError("Random didn't work");
                return eRequests.Color;
            }
        }

        Debug.LogError("Random didn't work");
        return eRequests.Color;
    }

    public eRequests GetTutorialRequest()
    {        
        // Each call advances tutItt, giving Color, Result, Shape, ColorShape, Color, Result, and
        // then Result on every later call while the counter keeps growing.
        eRequests ret;
        // If tutorial is on, we want to enforce more pages
        switch (tutItt)
        {
            case 0:
                ret = eRequests.Color;
                tutItt++;
                break;

            case 1:
                ret = eRequests.Result;
                tutItt++;
                break;

            case 2:
                ret = eRequests.Shape;
                tutItt++;
                break;

            case 3:
                ret = eRequests.ColorShape;
                tutItt++;
                break;

            case 4:
                ret = eRequests.Color;
                tutItt++;
                break;

            case 5:
                ret = eRequests.Result;
                tutItt++;
                break;

            default:
                ret = eRequests.Result;
                tutItt++;
                break;
        }

        return ret;
    }
    #region RequestFulFilling

    /// <summary>
    /// Per-instance counter for GetTutorialRequest. It starts at 0 and nothing here resets it.
    /// </summary>
    private int tutItt = 0;
    /// <summary>
    /// Unlike DeactivateAllClientRequests, this walks every element. It disables the shape Image
    /// components rather than their GameObjects.
    /// </summary>
    private void DeactivateAllRequests()
    {
        for (int i = 0; i < textureImage.Length; i++)
        {
            textureImage[i].SetActive(false);
        }

        for (int i = 0; i < shapeImage.Length; i++)
        {
            shapeImage[i].enabled = false;
        }

        for (int i = 0; i < bookImage.Length; i++)
        {
            bookImage[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides element 0 of five visual groups. clientID is not read, and colorMixImage and
    /// anyResultImage are left as they are.
    /// </summary>
    private void DeactivateAllClientRequests(int clientID)
    {
        textureImage[0].SetActive(false);
        shapeImage[0].enabled = false;
        bookImage[0].gameObject.SetActive(false);
        shapeMixImage[0].gameObject.SetActive(false);
        resultImage[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the texture where the client should fill
    /// </summary>
    /// <param name="clientID"> Client in which the request is done</param>
    /// <param name="color"> Color which the client wants to see </param>
    /// <returns>A live texture on where the client is going to fill with color</returns>
    public Texture GetClientFillColor(RecipeData recipe, eColor color, int clientID)
    {
        DeactivateAllClientRequests(clientID);
        textureImage[0].SetActive(true);

        Debug.Log("Client: " + clientID + "*****color: " + color);

        // ingredientsTexture is indexed by the eColor's integer value, so the list order must
        // follow the enum order.
        return ingredientsTexture[(int)color];
    }


    /// <summary>
    /// Does the same work as GetClientFillColor.
    /// </summary>
    public Texture GetClientFillColorStore(RecipeData recipe, eColor color, int clientID)
    {
        DeactivateAllClientRequests(clientID);
        textureImage[0].SetActive(true);

        Debug.Log("Client: " + clientID + "*****color: " + color);

        return ingredientsTexture[(int)color];
    }

    /// <summary>
    /// Shows the shape sprite the client is asking for
    /// </summary>
    /// <param name="clientID"> Client in which the request is done</param>
    /// <param name="shape"> Shape which the client wants to see </param>
    public void GetClientFeelSprite(RecipeData recipe, eShape shape, int clientID)
    {
        DeactivateAllClientRequests(clientID);


        // Both the component and its GameObject are enabled, because the deactivation step only
        // turned the component off.
        shapeImage[0].enabled = true;
        shapeImage[0].gameObject.SetActive(true);


        // Finds the shape's position i in RecipeShapes and takes sprite i + 3 * (id - 1), so the
        // sprites are stored in blocks of three per recipe. For example, recipe id 2 with the
        // shape at position 1 uses index 4. If the shape is not in RecipeShapes, the index runs
        // past that list's end and throws.
        for (int i = 0; i < clientShapeIngredientsSprite.Count; i++)
        {
            if (shape == recipe.RecipeShapes[i])
            {
                // The log reads the mix list, while the sprite assigned below comes from the plain
                // shape list.
                Debug.Log("Input shape: " + shape + "*****Output image: " + clientShapeMixIngredientsSprite[i + 3 * (recipe.id - 1)].name);

                shapeImage[0].sprite = clientShapeIngredientsSprite[i + 3 * (recipe.id - 1)];
                break;
            }
        }
    }

    public void SetBookRequest(RecipeData recipe, int clientID)
    {
        DeactivateAllClientRequests(clientID);

        bookImage[0].gameObject.SetActive(true);
        // There is one book sprite per recipe type, indexed by id - 1, which is the type's enum
        // value.
        bookImage[0].sprite = clientRequestBooks[(recipe.id - 1)];
    }

    public void SetShapeColorRequest(RecipeData recipe, int clientID, eShape shape, eColor color)
    {
        DeactivateAllClientRequests(clientID);
        // Display all the stuff we need
        //Display shape
        shapeMixImage[0].gameObject.SetActive(true);
        shapeImage[0].enabled = true;
        shapeImage[0].gameObject.SetActive(true);

        // Uses the same block-of-three lookup as GetClientFeelSprite and fills both the mix shape
        // and the plain shape from the same index.
        for (int j = 0; j < clientShapeIngredientsSprite.Count; j++)
        {
            if (shape == recipe.RecipeShapes[j])
            {
                // The logged name uses index j + 3 whatever the recipe is.
                Debug.Log("Input shape: " + shape + "*****Output image: " + clientShapeIngredientsSprite[j + (3)].name);

                shapeMixImage[0].sprite = clientShapeMixIngredientsSprite[j + 3 * (recipe.id - 1)];
                shapeImage[0].sprite = clientShapeIngredientsSprite[j + 3 * (recipe.id - 1)];
                break;
            }
        }

        //Display Color
        Debug.Log("Client: " + clientID + "*****color: " + color);
        // The color part is drawn on the RawImage, indexed by the eColor value like the fill
        // textures.
        colorMixImage[0].texture = ingredientsTexture[(int)color];
    }

    public void SetResultRequest(RecipeData recipe, int clientID, Sprite productSprite)
    {
        DeactivateAllClientRequests(clientID);

        resultImage[0].gameObject.SetActive(true);
        // The caller supplies the product sprite; the recipe argument is not read.
        resultImage[0].sprite = productSprite;
    }

    public void SetAnyRequest(RecipeData recipe, int clientID)
    {
        DeactivateAllClientRequests(clientID);
        anyResultImage[0].SetActive(true);
        // Sets the "AnyResult" bool on the first order bubble's Animator.
        orderBubbles[0].GetComponent<Animator>().SetBool("AnyResult", true);
    }
    #endregion


    /// <summary>
    /// Always hides every order sprite first. If isHappy is false, only the sad face shows. If
    /// isHappy is true and isHearth is false, only the heart expression shows. If isHappy and
    /// isHearth are both true, the star bar shows when isStars is true and the love bar shows
    /// otherwise.
    /// </summary>
    public void SetExpression(bool isHappy, bool isHearth = false, bool isStars = false)
    {
        for (int i = 0; i < orderSprite.Length; i++)
        {
            orderSprite[i].SetActive(false);
        }

        if (isHappy)
        {
            if (!isHearth)
            {
                hearthExpression.SetActive(true);
                loveBar.SetActive(false);
                sadExpression.SetActive(false);
                starBar.SetActive(false);
            }
            else
            {
                hearthExpression.SetActive(false);
                sadExpression.SetActive(false);

                // if it's max level
                if (isStars)
                {
                    loveBar.SetActive(false);
                    starBar.SetActive(true);
                }
                else
                {
                    loveBar.SetActive(true);
                    starBar.SetActive(false);
                }
            }
        }
        else
        {
            loveBar.SetActive(false);
            starBar.SetActive(false);
            hearthExpression.SetActive(false);
            sadExpression.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the four mood objects but leaves the order sprites as they are.
    /// </summary>
    public void ResetBubble()
    {
        starBar.SetActive(false);
        loveBar.SetActive(false);
        sadExpression.SetActive(false);
        hearthExpression.SetActive(false);
    }
}
