/*
 * Crew hire screen that fills up to four trait slots, each with a title, a description and a
 * sprite. FillTraits clears all slots and then fills one slot per non-None trait.
 * SetCrewDetailsOpacity fades the same four slots together, and trait icons come from
 * ScreenManageCrew's lookup.
 */
using UnityEngine;

public class ScreenCrewHire : MonoBehaviour
{
	public dfControl Control;
	public UINavbar Navbar;
	public dfPanel BackingPanel;
	public UICrewCard2 Card;
	public dfLabel Title;

    [ShowForAttribute("USER-PROGRAMMER")]
    public dfLabel[] CrewTraitDescriptionList;
    [ShowForAttribute("USER-PROGRAMMER")]
    public dfLabel[] CrewTraitTitleList;
    [ShowForAttribute("USER-PROGRAMMER")]
    public SpriteRenderer[] CrewTraitSpriteList;


	/// <summary>
	/// Expects at least four entries in each of the three slot arrays.
	/// </summary>
	public void HideTraitDetails() {
		for (int i = 0; i < 4; i++) {
			CrewTraitDescriptionList[i].gameObject.SetActive(false);
			CrewTraitTitleList[i].gameObject.SetActive(false);
			CrewTraitSpriteList[i].gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// A trait goes in the slot with its own index, and None leaves that slot hidden, so [Buff_Dig,
    /// None, Buff_XP] shows slots 0 and 2; a list longer than the arrays would run past their ends.
    /// </summary>
    internal void FillTraits(eCrewTrait[] traitList)
    {
		Debug.Log("Trait filling goes here");
		HideTraitDetails();
		CrewTraitSettings traitSetting = MainScript.Main.CrewTraitSettings;


		for (int i = 0; i < traitList.Length; i++) {
			if (traitList[i] == eCrewTrait.None) {
				continue;
			}


			CrewTraitDescriptionList[i].gameObject.SetActive(true);
			CrewTraitTitleList[i].gameObject.SetActive(true);
			CrewTraitSpriteList[i].gameObject.SetActive(true);

			string name = traitSetting.GetTraitName(traitList[i]);
			string desc = traitSetting.GetTraitDescription(traitList[i]);

			CrewTraitTitleList[i].Text = name;
			CrewTraitDescriptionList[i].Text = desc;
			CrewTraitSpriteList[i].sprite = MainScript.Main.Menus.ScreenManageCrew.TraitEnumToSprite(traitList[i]);
		}
	
	}

    /// <summary>
    /// Color is a struct, so the sprite colour is copied, changed and assigned back for the new
    /// alpha to take effect.
    /// </summary>
    internal void SetCrewDetailsOpacity(float value)
    {
        for(int i = 0; i < 4; ++i)
        {
            CrewTraitDescriptionList[i].Opacity = value;
            CrewTraitTitleList[i].Opacity = value;
            Color color = CrewTraitSpriteList[i].color;
            color.a = value;
            CrewTraitSpriteList[i].color = color;
        }
    }
}
