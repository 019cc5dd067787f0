/*
 * Crew management screen. Awake pushes the back colours to every card, hides the trait slots, and
 * records the crew card's starting position, rotation and scale before hiding it. FillTraits and
 * HideTraitDetails show or clear up to four trait slots and the trait heading. TraitEnumToSprite
 * maps a trait to its icon, and ScreenCrewHire uses it too.
 */
using UnityEngine;

public class ScreenManageCrew : MonoBehaviour
{
    public dfControl Control;
    public dfControl BackingPanel;

    public dfControl OverlayPanel;
    public UICrewCard2[] Cards;
    public UINavbar Navbar;

    [ShowForAttribute("USER-PROGRAMMER")]
    public Color ColorBackEmpty;
    [ShowForAttribute("USER-PROGRAMMER")]
    public Color ColorBackLocked;
    [ShowForAttribute("USER-PROGRAMMER")]
    public Color ColorEmptyText;
    [ShowForAttribute("USER-PROGRAMMER")]
    public Color ColorTitleText;
    [ShowForAttribute("USER-PROGRAMMER")]
    public dfLabel[] CrewTraitDescriptionList;
    [ShowForAttribute("USER-PROGRAMMER")]
    public dfLabel[] CrewTraitTitleList;
    [ShowForAttribute("USER-PROGRAMMER")]
    public SpriteRenderer[] CrewTraitSpriteList;
    public UICrewCard2 CrewCard;
    public dfLabel TitleTraitH2;

    public float CardScaleDefault = 0.171402f;
    public float CardScaleFocus = 0.25710303f;
    public float CardScaleSpeed = 5f;
    public float CardZRotDefault = 0f;
    public float CardZRotFocus = -15f;

    [ShowForAttribute("USER-PROGRAMMER")]
    public Sprite[] TraitSpriteList;
    [ShowForAttribute("USER-PROGRAMMER")]
    public Sprite[] PortraitSpriteList;

    public dfControl Backing;

    /// <summary>
    /// Starting transform of CrewCard, captured in Awake before the card is hidden.
    /// </summary>
    public Quaternion CrewCardRot { get; set; }
    public Vector3 CrewCardPos { get; set; }
    public float CrewCardScale { get; set; }

	/// <summary>
	/// Same slot rule as in hiring: trait i fills slot i and None entries stay hidden; the heading
	/// is shown again after HideTraitDetails clears it.
	/// </summary>
	internal void FillTraits(eCrewTrait[] traitList)
    {
        Debug.Log("Trait filling goes here");
        HideTraitDetails();
        CrewTraitSettings traitSetting = MainScript.Main.CrewTraitSettings;

        TitleTraitH2.gameObject.SetActive(true);

        for (int i = 0; i < traitList.Length; i++) {
            if(traitList[i] == eCrewTrait.None)
            {
                continue;
            }


            CrewTraitDescriptionList[i].gameObject.SetActive(true);
            CrewTraitTitleList[i].gameObject.SetActive(true);
            CrewTraitSpriteList[i].gameObject.SetActive(true);

            string name = traitSetting.GetTraitName(traitList[i]);
            string desc = traitSetting.GetTraitDescription(traitList[i]);

            CrewTraitTitleList[i].Text = name;
            CrewTraitDescriptionList[i].Text = desc;
            CrewTraitSpriteList[i].sprite = TraitEnumToSprite(traitList[i]);
        }
	}

    public void Awake()
    {
        // Each card receives the colours set on this screen.
        foreach(UICrewCard2 card in Cards)
        {
            card.ColorBackEmpty = ColorBackEmpty;
            card.ColorBackLocked = ColorBackLocked;
        }

        foreach(dfLabel label in CrewTraitDescriptionList)
        {
            label.gameObject.SetActive(false);
        }
        foreach (dfLabel label in CrewTraitTitleList)
        {
            label.gameObject.SetActive(false);
        }
        foreach (SpriteRenderer label in CrewTraitSpriteList)
        {
            label.gameObject.SetActive(false);
        }

        CrewCardPos = CrewCard.gameObject.transform.position;
        CrewCardRot = CrewCard.gameObject.transform.rotation;
        // Only the x scale is kept, as a single uniform value.
        CrewCardScale = CrewCard.gameObject.transform.localScale.x;
        CrewCard.gameObject.SetActive(false);
        // The heading starts visible with localised TITLE_HIRE_CREW text, even though the slots
        // are hidden.
        TitleTraitH2.gameObject.SetActive(true);
        TitleTraitH2.Text = Localisation.Get("TITLE_HIRE_CREW");
    }

    /// <summary>
    /// Hides the heading as well as all four slots, and expects four entries in each slot array.
    /// </summary>
    public void HideTraitDetails()
    {
        TitleTraitH2.gameObject.SetActive(false);
        for (int i = 0; i < 4;i++)
        {
            CrewTraitDescriptionList[i].gameObject.SetActive(false);
            CrewTraitTitleList[i].gameObject.SetActive(false);
            CrewTraitSpriteList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The heading fades with the slots; sprite alpha is set by copying and assigning back the
    /// Color struct.
    /// </summary>
    internal void SetCrewDetailsOpacity(float value)
    {
        TitleTraitH2.Opacity = value;
        for (int i = 0; i < 4; ++i)
        {
            CrewTraitDescriptionList[i].Opacity = value;
            CrewTraitTitleList[i].Opacity = value;
            Color color = CrewTraitSpriteList[i].color;
            color.a = value;
            CrewTraitSpriteList[i].color = color;
        }
    }

    /// <summary>
    /// Maps the listed buffs to fixed indices; any other trait, None included, falls through to
    /// index 0. TraitSpriteList needs at least 15 entries for index 14.
    /// </summary>
    public Sprite TraitEnumToSprite(eCrewTrait trait)
    {
        int index = 0;
        switch(trait)
        {
            case eCrewTrait.Buff_Bridge:
                index = 7;
                break;
            case eCrewTrait.Buff_Dig:
                index = 9;
                break;
            case eCrewTrait.Buff_Invunerable:
                index = 10;
                break;
            case eCrewTrait.Buff_OpenLock:
                index = 11;
                break;
            case eCrewTrait.Buff_XP:
                index = 12;
                break;
            case eCrewTrait.Buff_PlayerDamage:
                index = 13;
                break;
            case eCrewTrait.Buff_Revive:
                index = 14;
                break;
        }
        // The sprite comes from the ScreenManageCrew registered on MainScript.Main.Menus, not from
        // this instance's list.
        return MainScript.Main.Menus.ScreenManageCrew.TraitSpriteList[index];
    }
}
