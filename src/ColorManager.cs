/*
 * Recolors the car body and switches vinal decals in response to UI button calls, recording each
 * choice in VinalManager's static SELECTED_COLOR and SELECTED_VINAL. Awake resets the body
 * material to gray and Start shows the color panel. showColors and showVinals toggle between the
 * two panels so that only one is visible.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour
{
    public Material carBodyMaterial;
    public Color[] colors;
    public GameObject[] vinals;
    public GameObject ColorHolder, VinalHolder;
    
    // Use this for initialization

    void Awake()
    {
        // Changing this material recolors every renderer that shares it, so the car starts gray
        // each time this component awakes.
        carBodyMaterial.color = Color.gray;
    }
    
    void Start()
    {
        VinalHolder.SetActive(false);
        ColorHolder.SetActive(true);
        
    }

   

    public void ChangeColorNow(int Number)
    {
        // Cases 0 to 5 all do the same thing, so colors needs at least six entries; any other
        // number leaves the color and the selection unchanged.
        switch (Number)
        {
            case 0:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 1:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 2:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 3:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 4:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 5:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;

        }
    }

    public void applyVinals(int number)
    {
        for(int i = 0; i < vinals.Length; i++)
        {
            // Exactly the chosen index is enabled and all others are disabled; a number outside
            // the array disables every vinal and leaves SELECTED_VINAL as it was.
            if (i == number)
            {
                vinals[i].SetActive(true);
                VinalManager.SELECTED_VINAL = number;
            }
            else
                vinals[i].SetActive(false);
        }
    }

    public void showColors()
    {
        ColorHolder.SetActive(true);
        VinalHolder.SetActive(false);
    }

    public void showVinals()
    {
        VinalHolder.SetActive(true);
        ColorHolder.SetActive(false);
    }
}
