/*
 * Keeps a panel of equipment buttons in step with how many of each item the player holds. Callers
 * pass an equipment id and a count to setValue. A count of zero or less hides the matching button.
 * A positive count shows it and either prints the count on the button's child text (bombs,
 * magnets, palitra) or passes it to the button's ElementLoader.setLevel (Wind, Ice, DynamiteRain,
 * Hail). updateElement calls ElementLoader.reset on one of those four buttons, and Awake must run
 * first because setValue writes through the text references it caches.
 */
using UnityEngine;
using UnityEngine.UI;


public class EquipmentsPanel
    : MonoBehaviour
{
    #region UI Button
    // UI buttons
    public Button buttonBomb;
    public Button buttonMagnet;
    public Button buttonPalitra;
    public Button buttonWind;
    public Button buttonIce;
    public Button buttonDynamiteRain;
    public Button buttonHail;

    public Button buttonFullLife;
    public Button buttonFullEnergy;
    public Text textValueFullLife;
    public Text textValueFullEnergy;

    /// <summary>
    /// Count labels for the three bullet buttons, cached in Awake from each button's first Text
    /// component.
    /// </summary>
    private Text _textValueBombSmall;
    private Text _textValueMagnet;
    private Text _textValuePalitra;
    #endregion


    // Use this for initialization
    private void Awake()
    {
        // Looks up the Button component on the object each of these fields already refers to.
        buttonFullLife = buttonFullLife.GetComponent<Button>();
        buttonFullEnergy = buttonFullEnergy.GetComponent<Button>();

        // GetComponentInChildren searches the button itself first, then its children, and takes
        // the first Text it finds, so the count label must be the first Text in that order.
        _textValueBombSmall = buttonBomb.GetComponentInChildren<Text>();
        _textValueMagnet = buttonMagnet.GetComponentInChildren<Text>();
        _textValuePalitra = buttonPalitra.GetComponentInChildren<Text>();
    }


    /// <summary>
    /// An id that matches none of the listed equipments falls through both chains and changes
    /// nothing. Example: setValue(Equipments.BulletMagnet, 3) shows the magnet button with the
    /// label "3", and a later setValue with 0 hides it again.
    /// </summary>
    public void setValue(int id, int value)
    {
        // Zero and negative counts are handled alike, as an item that is used up.
        if( value <= 0 )
        {
            if (id == Equipments.LifeFull)
            {
                // The full-life and full-energy buttons are only shown or hidden; no count is
                // displayed for them and their LayoutElement is left untouched.
                buttonFullLife.gameObject.SetActive(false);
            }
            else if (id == Equipments.EnergyFull) 
            {
                buttonFullEnergy.gameObject.SetActive(false);
            }
            else if (id == Equipments.BulletBombSmall)
            {
                // Setting ignoreLayout takes the button out of the parent layout group's
                // arrangement. Every button in this chain needs a LayoutElement component, because
                // GetComponent returns null without one and the property access then throws.
                buttonBomb.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonBomb.gameObject.SetActive(false);
            }
            else if (id == Equipments.BulletMagnet)
            {
                buttonMagnet.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonMagnet.gameObject.SetActive(false);
            }
            else if (id == Equipments.BulletPalitra)
            {
                buttonPalitra.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonPalitra.gameObject.SetActive(false);
            }
            else if (id == Equipments.Wind)
            {
                buttonWind.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonWind.gameObject.SetActive(false);
            }
            else if (id == Equipments.Ice)
            {
                buttonIce.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonIce.gameObject.SetActive(false);
            }
            else if (id == Equipments.DynamiteRain)
            {
                buttonDynamiteRain.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonDynamiteRain.gameObject.SetActive(false);
            }
            else if (id == Equipments.Hail)
            {
                buttonHail.GetComponent<LayoutElement>().ignoreLayout = true;
                buttonHail.gameObject.SetActive(false);
            }
        }
        else
        {
            if (id == Equipments.LifeFull)
            {
                buttonFullLife.gameObject.SetActive(true);
            }
            else if (id == Equipments.EnergyFull)
            {
                buttonFullEnergy.gameObject.SetActive(true);
            }
            else if (id == Equipments.BulletBombSmall)
            {
                // Clearing ignoreLayout lets the layout group place the button again beside the
                // other visible ones.
                buttonBomb.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonBomb.gameObject.SetActive(true);
                _textValueBombSmall.text = value.ToString();
            }
            else if (id == Equipments.BulletMagnet)
            {
                buttonMagnet.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonMagnet.gameObject.SetActive(true);
                _textValueMagnet.text = value.ToString();
            }
            else if (id == Equipments.BulletPalitra)
            {
                buttonPalitra.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonPalitra.gameObject.SetActive(true);
                _textValuePalitra.text = value.ToString();
            }
            else if (id == Equipments.Wind)
            {
                buttonWind.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonWind.gameObject.SetActive(true);
                // For these four buttons the count is not printed as text; it is passed to the
                // ElementLoader on the button as a level.
                buttonWind.GetComponent<ElementLoader>().setLevel(value);
            }
            else if (id == Equipments.Ice)
            {
                buttonIce.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonIce.gameObject.SetActive(true);
                buttonIce.GetComponent<ElementLoader>().setLevel(value);
            }
            else if (id == Equipments.DynamiteRain)
            {
                buttonDynamiteRain.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonDynamiteRain.gameObject.SetActive(true);
                buttonDynamiteRain.GetComponent<ElementLoader>().setLevel(value);
            }
            else if (id == Equipments.Hail)
            {
                buttonHail.GetComponent<LayoutElement>().ignoreLayout = false;
                buttonHail.gameObject.SetActive(true);
                buttonHail.GetComponent<ElementLoader>().setLevel(value);
            }
        }
    }

    /// <summary>
    /// Calls reset on the ElementLoader of the matching Wind, Ice, DynamiteRain or Hail button; any
    /// other id, including bullets and the full-restore items, is ignored.
    /// </summary>
    public void updateElement(int id)
    {
        if (id == Equipments.Wind)
        {
            buttonWind.GetComponent<ElementLoader>().reset();
        }
        else if (id == Equipments.Ice)
        {
            buttonIce.GetComponent<ElementLoader>().reset();
        }
        else if (id == Equipments.DynamiteRain)
        {
            buttonDynamiteRain.GetComponent<ElementLoader>().reset();
        }
        else if (id == Equipments.Hail)
        {
            buttonHail.GetComponent<ElementLoader>().reset();
        }
    }
}
