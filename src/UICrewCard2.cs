/*
 * Draws one crew slot card in one of three looks: locked, empty, or filled with a crew member's
 * portrait and trait corners. SetCrew picks the look and SetBorder shows the matching frame. All
 * sprites come from MainScript.Main.Menus.ScreenManageCrew. SetOpacity and MoveToFocusLayer change
 * the child sprites cached in Awake together with the empty-slot text, whose sorting order is kept
 * one above the empty portrait.
 */
using UnityEngine;

public class UICrewCard2 : MonoBehaviour
{
	[ShowFor( "USER-PROGRAMMER" )]
	public SpriteRenderer[] Border;

	[ShowFor( "USER-PROGRAMMER" )]
	public SpriteRenderer[] TraitCorners;

	[ShowFor( "USER-PROGRAMMER" )]
	public TextMesh EmptyText;

	[ShowFor( "USER-PROGRAMMER" )]
	public SpriteRenderer Potrait;

	[ShowFor( "USER-PROGRAMMER" )]
	public SpriteRenderer PotraitEmpty;

	[ShowFor( "USER-PROGRAMMER" )]
	public SpriteRenderer Lock;

	[ShowFor( "USER-PROGRAMMER" )]
	public SpriteRenderer Focus;




	/// <summary>
	/// Each value is also an index into Border: Empty 0, Filled 1, Lock 2.
	/// </summary>
	enum eBorderType
	{
		Empty,
		Filled,
		Lock
	}

	SpriteRenderer[] _sprites;
	CrewStats _crew;
	eBorderType _borderType;
	Renderer _emptyTextRender;

	public Color ColorBackLocked { get; set; }
	public Color ColorBackEmpty { get; set; }
	float _opacity = 1.0f;

	public CrewStats Crew { get { return _crew; } }

	public void Awake()
	{
		// GetComponentsInChildren without includeInactive skips children that are inactive at
		// Awake, so their sprites are left out of SetOpacity and MoveToFocusLayer.
		_sprites = GetComponentsInChildren<SpriteRenderer>();

		_emptyTextRender = EmptyText.GetComponent<Renderer>();
		_emptyTextRender.sortingOrder = PotraitEmpty.GetComponent<Renderer>().sortingOrder + 1;
	}

	internal void MoveToFocusLayer( bool value )
	{
		for ( int i = 0; i < _sprites.Length; ++i )
		{
			_sprites[i].sortingLayerName = value ? "Focus" : "Default";
		}

		EmptyText.GetComponent<Renderer>().sortingLayerName = value ? "Focus" : "Default";
		EmptyText.GetComponent<Renderer>().sortingOrder = PotraitEmpty.GetComponent<Renderer>().sortingOrder + 1;
	}

	internal void SetOpacity( float p )
	{
		_opacity = p;

		for ( int i = 0; i < _sprites.Length; ++i )
		{
			Color color = _sprites[i].color;
			// Only the alpha changes; each sprite keeps its own RGB.
			color.a = _opacity;
			_sprites[i].color = color;
		}

		// The text colour is rebuilt from the menu's ColorEmptyText on each call, so only its
		// alpha comes from p.
		Color genericEmptyTextColor = MainScript.Main.Menus.ScreenManageCrew.ColorEmptyText;
		genericEmptyTextColor.a = _opacity;
		EmptyText.color = genericEmptyTextColor;
	}

	public float GetOpacity()
	{
		return _opacity;
	}

	internal void SetCrew( CrewStats crewStats, bool isLocked )
	{
		EmptyText.text = Localisation.Get( "CREW_CARD_EMPTY_TEXT" );

		_crew = crewStats;

		// Locked takes priority even when crewStats is not null. _crew is still stored, so HasCrew
		// can be true on a locked card.
		if ( isLocked )
		{
			SetBorder( eBorderType.Lock );

			Lock.gameObject.SetActive( true );
			Potrait.gameObject.SetActive( false );
			PotraitEmpty.gameObject.SetActive( true );

			PotraitEmpty.color = ColorBackLocked;
			EmptyText.gameObject.SetActive( false );

			for ( int i = 0; i < TraitCorners.Length; ++i )
			{
				TraitCorners[i].sprite = MainScript.Main.Menus.ScreenManageCrew.TraitSpriteList[1]; // cross
			}

			return;
		}

		if ( _crew == null )
		{
			SetBorder( eBorderType.Empty );

			Lock.gameObject.SetActive( false );
			Potrait.gameObject.SetActive( false );
			PotraitEmpty.gameObject.SetActive( true );

			PotraitEmpty.color = ColorBackEmpty;
			EmptyText.gameObject.SetActive( true );

			for ( int i = 0; i < TraitCorners.Length; ++i )
			{
				TraitCorners[i].sprite = MainScript.Main.Menus.ScreenManageCrew.TraitSpriteList[2]; // plus
			}
		}
		else
		{
			SetBorder( eBorderType.Filled );

			Lock.gameObject.SetActive( false );
			Potrait.gameObject.SetActive( true );
			PotraitEmpty.gameObject.SetActive( false );
			EmptyText.gameObject.SetActive( false );

			SetPotraitToCrew( Potrait, _crew.Archetype );

			// Every corner is reset to stars first, then the first Traits.Length corners get trait
			// sprites. E.g. two traits on four corners leave the last two as stars.
			for ( int i = 0; i < TraitCorners.Length; ++i )
			{
				TraitCorners[i].sprite = MainScript.Main.Menus.ScreenManageCrew.TraitSpriteList[0]; // stars
			}

			for ( int i = 0; i < _crew.Traits.Length; ++i )
			{
				TraitCorners[i].sprite = MainScript.Main.Menus.ScreenManageCrew.TraitEnumToSprite( _crew.Traits[i] );
			}
		}
	}

	public void SetPotraitToCrew( SpriteRenderer s, eCrewType crew )
	{
		// Each listed type maps to its own index from 0 to 15. Any type not listed keeps index 0
		// and shows the first portrait.
		int portraitId = 0;
		switch ( crew )
		{
			case eCrewType.Bruce_v1: portraitId = 0; break;
			case eCrewType.Bruce_v2: portraitId = 1; break;
			case eCrewType.Castaway_v1: portraitId = 2; break;
			case eCrewType.Castaway_v2: portraitId = 3; break;
			case eCrewType.Skipper_v1: portraitId = 4; break;
			case eCrewType.Skipper_v2: portraitId = 5; break;
			case eCrewType.Rake_v1: portraitId = 6; break;
			case eCrewType.Rake_v2: portraitId = 7; break;
			case eCrewType.Goon_v1: portraitId = 8; break;
			case eCrewType.Goon_v2: portraitId = 9; break;
			case eCrewType.Explorer_v1: portraitId = 10; break;
			case eCrewType.Explorer_v2: portraitId = 11; break;
			case eCrewType.Pilot_v1: portraitId = 12; break;
			case eCrewType.Pilot_v2: portraitId = 13; break;
			case eCrewType.Detective_v1: portraitId = 14; break;
			case eCrewType.Detective_v2: portraitId = 15; break;
		}

		s.sprite = MainScript.Main.Menus.ScreenManageCrew.PortraitSpriteList[portraitId];
	}


	private void SetBorder( eBorderType type )
	{
		_borderType = type;

		for ( int i = 0; i < Border.Length; ++i )
		{
			// Only the Border entry at the enum's index stays active.
			Border[i].gameObject.SetActive( i == (int)_borderType );
		}
	}

	public bool HasCrew
	{
		get { return _crew != null; }
	}

	public void Update()
	{
		// Reapplied every frame so the text stays above the empty portrait even if that portrait's
		// sorting order changes later.
		_emptyTextRender.sortingOrder = PotraitEmpty.GetComponent<Renderer>().sortingOrder + 1;
	}
}
