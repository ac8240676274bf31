/*
 * Tests for the menu scene and the end screen. Before Space nothing responds; after it, the arrows
 * with P2_Fire steer and lock cursor1P, while A and D with P1_Fire do the same for cursor2P. Once
 * both cursors are locked, the choices and a new-match flag are saved with ES3, and fifty steps
 * later, with the music faded, Main loads. From scene 2, Space starts a match and Escape returns
 * to the menu.
 */
using UnityEngine;
using Xunit;
using static Ayuda;

public class MenuTests
{
    [Fact]
    public void ArrancaEnMenuYEscapeSale()
    {
        Programa juego = Arrancar();
        Assert.Equal("Menu", Motor.escena);
        juego.Leer("Escape");
        Assert.True(Motor.salir);
    }

    [Fact]
    public void EleccionCruzadaGuardaYCargaMainUnSegundoDespues()
    {
        Programa juego = Arrancar();
        juego.Leer("Space");
        Assert.True(O("selector1P").activeSelf && O("selector2P").activeSelf && O("controles1P").activeSelf);
        Assert.False(O("titulo").activeSelf || O("textoStart").activeSelf);
        juego.Leer("", "LeftArrow", "", "D", "P2_Fire", "", "RightArrow");
        Assert.True(O("selectPlayer1P_4").activeSelf);
        // Cursor slots run from -8.12 at slot 0 to 7.88 at slot 4, four units apart, so LeftArrow
        // from slot 0 wrapped to slot 4.
        Assert.Equal(7.88f, O("cursor1P").transform.position.x, 3);
        Assert.True(O("sonidoMenu").GetComponent<AudioSource>().isPlaying);
        juego.Leer("P1_Fire");
        Assert.True(O("selectPlayer2P_1").activeSelf);
        Assert.False(O("cursor1P").activeSelf || O("cursor2P").activeSelf || O("MenuTele").activeSelf);
        Assert.True(O("tres").activeSelf);
        // The save is crossed: cursor2P's slot 1 is saved as selector1 and cursor1P's slot 4 as
        // selector2.
        Assert.Equal(1, ES3.Load<int>("selector1"));
        Assert.Equal(4, ES3.Load<int>("selector2"));
        Assert.True(ES3.Load<bool>("nuevaPartida"));
        // After 49 steps the scene is still Menu and one more step loads Main, so the delay is 50
        // steps.
        juego.Leer("esperar 49");
        Assert.Equal("Menu", Motor.escena);
        Assert.True(O("audioSource").GetComponent<AudioSource>().volume < 0.1f);
        juego.Leer("");
        Assert.Equal("Main", Motor.escena);
        GameObject jugador = O("Jugador1");
        juego.Leer("esperar 60");
        Assert.Same(jugador, O("Jugador1"));
    }

    [Fact]
    public void NadaAntesDeSpaceYLosCursoresDanLaVuelta()
    {
        Programa juego = Arrancar();
        juego.Leer("RightArrow D", "", "P1_Fire P2_Fire");
        Assert.Equal(-8.12f, O("cursor1P").transform.position.x, 3);
        Assert.Equal(-8.12f, O("cursor2P").transform.position.x, 3);
        Assert.False(O("selectPlayer1P_0").activeSelf || O("selectPlayer2P_0").activeSelf);
        juego.Leer("Space", "A");
        Assert.Equal(7.88f, O("cursor2P").transform.position.x, 3);
        // D from slot 4 and five RightArrow presses from slot 0 both wrap back to slot 0, at
        // -8.12.
        juego.Leer("", "D", "", "RightArrow", "", "RightArrow", "", "RightArrow", "", "RightArrow", "", "RightArrow");
        Assert.Equal(-8.12f, O("cursor2P").transform.position.x, 3);
        Assert.Equal(-8.12f, O("cursor1P").transform.position.x, 3);
        juego.Leer("P1_Fire P2_Fire");
        Assert.True(O("selectPlayer2P_0").activeSelf && O("selectPlayer1P_0").activeSelf);
        Assert.Equal(0, ES3.Load<int>("selector1"));
    }

    [Fact]
    public void FinalSpaceEmpiezaPartidaYEscapeVaAlMenu()
    {
        Programa juego = Arrancar();
        Motor.Cargar(2);
        juego.Leer("Space");
        Assert.Equal("Main", Motor.escena);
        Assert.True(ES3.Load<bool>("nuevaPartida"));
        Motor.Cargar(2);
        juego.Leer("Escape");
        Assert.Equal("Menu", Motor.escena);
    }
}
