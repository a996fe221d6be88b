using UnityEngine;

/// <summary>
/// Holds an alpha value for the material's OverrideAlpha property.
/// </summary>
public class ManageAlpha : MonoBehaviour
{
    public float shaderAlpha;
    private float _shaderAlpha;
    public Material alphaChangeMat;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void ChangeAlpha()
    {
        // Writes the public field, not the private one.
        alphaChangeMat.SetFloat("OverrideAlpha", shaderAlpha);
    }

    public event valueChange OnMyValueChanged;
    public delegate void valueChange(float quantity);
}
