/*
 * Opens and closes the map screen with Tab, checking the room icons and the spacing of the key,
 * then checks that the key's outer padding changes with the language.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void TheMapButtonOpensTheMapWithAnIconForEachRoomAndClosesIt()
    {
        MainScript main = Game.Boot();
        ScreenMap screen = main.Menus.ScreenMap;
        Game.Press("Tab");
        Assert.Equal("map", Game.Top);
        Assert.True(screen.Control.IsVisible);

        // The map is expected to hold exactly one icon per generated room.
        dfSprite[] icons = screen.MapParent.GetComponentsInChildren<dfSprite>();
        Assert.Equal(main.MapGenerator.Map.Count, icons.Length);
        float minX = icons.Min(i => i.RelativePosition.x), maxX = icons.Max(i => i.RelativePosition.x);
        float minY = icons.Min(i => i.RelativePosition.y), maxY = icons.Max(i => i.RelativePosition.y);
        // The bounding box of the icons is centred on the origin to three decimal places, in both
        // axes.
        Assert.Equal(0f, (minX + maxX) / 2f, 3);
        Assert.Equal(0f, (minY + maxY) / 2f, 3);

        MapKeyEntry[] key = screen.KeyEntryList;
        // Within a key entry, the label follows the icon by InnerPadding; the next entry's icon
        // follows the previous count by OuterPadding.
        Assert.Equal(key[0].Icon.RelativePosition.x + key[0].Icon.Width + screen.InnerPadding, key[0].Label.RelativePosition.x);
        Assert.Equal(key[0].Count.RelativePosition.x + key[0].Count.Width + screen.OuterPadding, key[1].Icon.RelativePosition.x);

        Game.Press("Tab");
        Assert.Equal("play", Game.Top);
        Assert.False(screen.Control.IsVisible);
        // One frame after the map closes, every icon has been destroyed.
        Game.Run("");
        Assert.All(icons, i => Assert.False(i));
    }

    [Fact]
    public void OuterPaddingReadsTheLanguageUnderItsOtherNames()
    {
        MainScript main = Game.Boot(eStartUp.Full);
        // OuterPadding is read again after each language change, and each language gives its own
        // fixed value.
        main.Language = eLanguage.FR_FR;
        Assert.Equal(58, main.Menus.ScreenMap.OuterPadding);
        main.Language = eLanguage.RU_RU;
        Assert.Equal(90, main.Menus.ScreenMap.OuterPadding);
        main.Language = eLanguage.DE_DE;
        Assert.Equal(60, main.Menus.ScreenMap.OuterPadding);
    }
}
