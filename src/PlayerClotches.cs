/*
 * Dresses a character rig built from named SpriteRenderer parts. setHelena must run first: it
 * resets both dictionaries, finds the clothing parts of the given object by child name, and loads
 * every sprite from six Resources folders keyed by sprite name. Set and UnSet turn a clothing id
 * into sprite changes through update. They also raise unset or set events through DelegateManager
 * for ids that share a body part or belong to an outfit set. update records each part's chosen
 * sprite name in dictClotches, and clotch replays those choices onto any other object that has
 * parts with the same names.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerClotches
{
    private static GameObject _helena;

    /// <summary>
    /// Maps sprite name to sprite and is filled only by setHelena; update looks up sprite names
    /// here.
    /// </summary>
    private static Dictionary<string, Sprite> dictSprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// Maps part name to the sprite name last assigned to it, or to "clear"; clotch replays these
    /// entries.
    /// </summary>
    private static Dictionary<string, string> dictClotches = new Dictionary<string, string>();

    /// <summary>
    /// Each field holds the renderer whose child name matched in the last setHelena call. A part
    /// whose name was not found then keeps its earlier value or null.
    /// </summary>
    private static SpriteRenderer head, sleeveR, sleeveL, body2, body3, body4, armR, bodyDown, bodyDown2, bodyDownBack, legR, legL, socksR, socksL, shoeR, shoeL;

    public static void setHelena(GameObject helena)
    {
        // Fresh dictionaries drop the sprites and recorded choices of an earlier call, so a
        // repeated call does not hit duplicate keys in addSprites.
        dictSprites = new Dictionary<string, Sprite>();
        dictClotches = new Dictionary<string, string>();

        SpriteRenderer[] allChildren = helena.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer child in allChildren)
        {
            // Only these sixteen exact child names are kept, and every other renderer is ignored.
            switch (child.name)
            {
                case "clotch_head":
                    head = child;
                    break;
                case "clotch_body_2":
                    body2 = child;
                    break;
                case "clotch_body_3":
                    body3 = child;
                    break;
                case "clotch_body_4":
                    body4 = child;
                    break;
                case "clotch_arm_r":
                    armR = child;
                    break;
                case "clotch_body_down":
                    bodyDown = child;
                    break;
                case "clotch_body_down_2":
                    bodyDown2 = child;
                    break;
                case "clotch_body_down_back":
                    bodyDownBack = child;
                    break;
                case "clotch_sleeve_l":
                    sleeveL = child;
                    break;
                case "clotch_sleeve_r":
                    sleeveR = child;
                    break;
                case "clotch_leg_l":
                    legL = child;
                    break;
                case "clotch_leg_r":
                    legR = child;
                    break;
                case "clotch_socks_l":
                    socksL = child;
                    break;
                case "clotch_socks_r":
                    socksR = child;
                    break;
                case "clotch_shoe_l":
                    shoeL = child;
                    break;
                case "clotch_shoe_r":
                    shoeR = child;
                    break;
            }
        }

        // Resources.LoadAll returns every sprite under each folder, including sprites sliced from
        // a single texture.
        addSprites(Resources.LoadAll<Sprite>("images/clotches/helena_mod_default"));
        addSprites(Resources.LoadAll<Sprite>("images/clotches/helena_mod_fartuk"));
        addSprites(Resources.LoadAll<Sprite>("images/clotches/helena_mod_1"));
        addSprites(Resources.LoadAll<Sprite>("images/clotches/helena_mod_2"));
        addSprites(Resources.LoadAll<Sprite>("images/clotches/helena_mod_3"));
        addSprites(Resources.LoadAll<Sprite>("images/clotches/helena_mod_4"));
    }

    private static void addSprites(Sprite[] sprites)
    {
        foreach(Sprite sprite in sprites)
        {
            // Dictionary.Add throws on a repeated key, so sprite names must be unique across all
            // six folders.
            dictSprites.Add(sprite.name, sprite);
        }
    }

    public static void Set(int clotch)
    {
        // Each item id applies the sprites named in its case, and an id with no case does nothing.
        switch (clotch)
        {
            case ControlPanelBtns.ID_HAIR_1:

                // The three hair ids share the head part, so choosing one raises unset events for
                // the other two before the new sprite is applied.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_4);
                update(head, "helena_mod_1_hair_band");

                break;
            case ControlPanelBtns.ID_HAIR_3:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_4);
                update(head, "helena_mod_3_hair_band");

                break;
            case ControlPanelBtns.ID_HAIR_4:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_3);
                update(head, "helena_mod_4_hair_band");

                break;
            case ControlPanelBtns.ID_DRESS_2:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_DRESS_4);
                update(bodyDown, "helena_mod_2_skirt");
                // Both dress ids clear the leg sprites, and UnSet for a dress restores the default
                // trousers and legs.
                update(legR, "clear");
                update(legL, "clear");

                break;
            case ControlPanelBtns.ID_DRESS_4:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_DRESS_2);
                update(bodyDown, "helena_mod_4_skirt");
                update(legR, "clear");
                update(legL, "clear");

                break;
            case ControlPanelBtns.ID_PANTIES_3:

                // Panties have no competing id, so nothing is unset here; the front and back
                // sprites are always applied together.
                update(bodyDown2, "helena_mod_3_body");
                update(bodyDownBack, "helena_mod_3_body_back");

            break;
            case ControlPanelBtns.ID_TSHIRT_1:

                // Each top raises unset events for the other two tops and the overalls, and clears
                // body4, the part the overalls use.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_OVERALLS);
                update(body2, "helena_mod_1_vest");
                update(body4, "clear");

                break;
            case ControlPanelBtns.ID_TSHIRT_2:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_OVERALLS);
                // Unlike TSHIRT_1, these tops also replace both sleeves, and their UnSet case
                // restores the default sleeves.
                update(body2, "helena_mod_2_body");
                update(sleeveR, "helena_mod_2_sleeve_r");
                update(sleeveL, "helena_mod_2_sleeve_l");
                update(body4, "clear");

                break;
            case ControlPanelBtns.ID_TSHIRT_4:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_OVERALLS);
                update(body2, "helena_mod_4_body");
                update(sleeveR, "helena_mod_4_sleeve_r");
                update(sleeveL, "helena_mod_4_sleeve_l");
                update(body4, "clear");
                
                break;
            case ControlPanelBtns.ID_OVERALLS:

                // The overalls raise unset events for the three tops but change only body4.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_4);
                update(body4, "helena_mod_fartuk");

                break;
            case ControlPanelBtns.ID_SHAWL:

                update(body3, "helena_mod_3_shawl");
                break;
            case ControlPanelBtns.ID_GLOVE_3:

                update(armR, "helena_mod_3_glove");
            break;
            case ControlPanelBtns.ID_SHOE_2:

                update(shoeL, "helena_mod_2_shoe_l");
                update(shoeR, "helena_mod_2_shoe_r");

                break;
            case ControlPanelBtns.ID_SOCKS_DEFAULT:

                // The two sock ids share socksL and socksR, so each one unsets the other.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SOCKS_1);

                update(socksL, "helena_mod_default_socks_l");
                update(socksR, "helena_mod_default_socks_r");

                break;
            case ControlPanelBtns.ID_SOCKS_1:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SOCKS_DEFAULT);

                update(socksL, "helena_mod_1_socks_l");
                update(socksR, "helena_mod_1_socks_r");

                break;
            case ControlPanelBtns.ID_CLOTH_SET_1:

                // An outfit set changes no sprites itself. It first raises unset events for the
                // other sets and for pieces outside this outfit, then raises set events for its
                // own pieces.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_PANTIES_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_GLOVE_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHAWL);

                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_HAIR_4);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_TSHIRT_4);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_DRESS_4);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_SOCKS_DEFAULT);

                break;
            case ControlPanelBtns.ID_CLOTH_SET_2:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_GLOVE_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHAWL);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_PANTIES_3);

                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_HAIR_1);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_TSHIRT_1);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_SOCKS_1);
                
                break;
            case ControlPanelBtns.ID_CLOTH_SET_3:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_PANTIES_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_GLOVE_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHAWL);

                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_TSHIRT_2);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_DRESS_2);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_SHOE_2);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_SOCKS_DEFAULT);

                break;
            case ControlPanelBtns.ID_CLOTH_SET_4:

                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_PANTIES_3);

                // Set 4 lists PANTIES_3 first among the unsets, together with the other sets, and
                // then among the sets, in that order.
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_HAIR_3);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_SHAWL);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_GLOVE_3);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_PANTIES_3);
                DelegateManager.dispatchSetEvent(ControlPanelBtns.ID_SOCKS_DEFAULT);

                break;
            case ControlPanelBtns.ID_TAKE_ALL:

                // Raises unset events for every piece id and every set id; this case touches no
                // sprite directly.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_DRESS_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_DRESS_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_PANTIES_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_OVERALLS);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHAWL);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_GLOVE_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SOCKS_DEFAULT);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SOCKS_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHOE_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_CLOTH_SET_4);

                break;
        }
    }
    public static void UnSet(int clotch)
    {
        switch (clotch)
        {
            // Ids that share a part are grouped, so removing any hair clears the head.
            case ControlPanelBtns.ID_HAIR_1:
            case ControlPanelBtns.ID_HAIR_3:
            case ControlPanelBtns.ID_HAIR_4:

                update(head, "clear");

                break;
            case ControlPanelBtns.ID_DRESS_2:
            case ControlPanelBtns.ID_DRESS_4:
                
                // Removing a dress restores the default trousers and both legs that Set cleared.
                update(bodyDown, "helena_mod_default_trousers");
                update(legR, "helena_mod_default_leg_r");
                update(legL, "helena_mod_default_leg_l");

                break;
            case ControlPanelBtns.ID_PANTIES_3:
                update(bodyDown2, "clear");
                update(bodyDownBack, "clear");

                break;
            case ControlPanelBtns.ID_TSHIRT_1:

                // TSHIRT_1 never changed the sleeves, so only body2 is cleared.
                update(body2, "clear");

                break;
            case ControlPanelBtns.ID_TSHIRT_2:
            case ControlPanelBtns.ID_TSHIRT_4:

                update(body2, "clear");
                update(sleeveR, "helena_mod_default_sleeve_r");
                update(sleeveL, "helena_mod_default_sleeve_l");

                break;
            case ControlPanelBtns.ID_OVERALLS:
                update(body4, "clear");

                break;
            case ControlPanelBtns.ID_SHAWL:
                update(body3, "clear");

                break;
            case ControlPanelBtns.ID_GLOVE_3:

                update(armR, "clear");

                break;
            case ControlPanelBtns.ID_SOCKS_DEFAULT:
            case ControlPanelBtns.ID_SOCKS_1:

                update(socksL, "clear");
                update(socksR, "clear");

                break;
            case ControlPanelBtns.ID_SHOE_2:

                // Shoes go back to the default pair instead of being cleared.
                update(shoeL, "helena_mod_default_shoe_l");
                update(shoeR, "helena_mod_default_shoe_r");

                break;
            case ControlPanelBtns.ID_CLOTH_SET_1:
                // Removing an outfit set raises unset events for the pieces listed under that set
                // here.
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_4);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_DRESS_4);
                break;
            case ControlPanelBtns.ID_CLOTH_SET_2:
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_1);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SOCKS_1);
                break;
            case ControlPanelBtns.ID_CLOTH_SET_3:
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_TSHIRT_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_DRESS_2);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHOE_2);
                break;
            case ControlPanelBtns.ID_CLOTH_SET_4:
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_HAIR_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_SHAWL);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_GLOVE_3);
                DelegateManager.dispatchUnsetEvent(ControlPanelBtns.ID_PANTIES_3);
                break;
        }
    }

    /// <summary>
    /// part must be non-null, and any name other than "clear" must already be in dictSprites, or
    /// the lookup throws KeyNotFoundException. The choice is recorded even when the sprite already
    /// matches.
    /// </summary>
    public static void update(SpriteRenderer part, string clotch)
    {
        dictClotches[part.name] = clotch;

        // Example: if part already shows "helena_mod_2_skirt" and that name is requested again,
        // the sprite is left as it is. A part with a null sprite always takes the new value.
        if (part.sprite == null || part.sprite.name != clotch)
        {
            // "clear" empties the part by setting its sprite to null.
            part.sprite = (clotch == "clear") ? null : dictSprites[clotch];   
        }
    }

    public static void clotch(GameObject target)
    {
        // Matching is by child name only, so target's renderers must reuse the rig's part names.
        // Parts without a recorded choice keep their current sprite.
        SpriteRenderer[] allChildren = target.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer child in allChildren)
        {
            if (dictClotches.ContainsKey(child.name))
            {
                update(child, dictClotches[child.name]);
            }
        }
    }
}
