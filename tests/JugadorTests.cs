/*
 * Tests for player control in a Main match started by Ayuda.Partida, where each string given to
 * Leer is one step of axis values, buttons, waits or collision commands. After the steps, the
 * tests read velocity, facing, animator flags, parenting and spawned objects. They cover capped
 * running with no inertia, keyboard versus controller axes, the bullet's push overriding input,
 * double jumps, riding platforms and shooting.
 */
using UnityEngine;
using Xunit;
using static Ayuda;

public class JugadorTests
{
    [Fact]
    public void CorrerConTopeYSinInercia()
    {
        Programa juego = Partida();
        float x = O("Jugador1").transform.position.x;
        juego.Leer("P1_horizontal=1 P2_horizontal=-1", "P1_horizontal=1 P2_horizontal=-1", "P1_horizontal=1 P2_horizontal=-1");
        // A full axis gives the cap of 15 in either direction; a half controller axis gives 7.5
        // below.
        Assert.Equal(15, Velocidad("Jugador1").x);
        Assert.Equal(-15, Velocidad("Jugador2").x);
        Assert.True(O("Jugador1").transform.position.x > x);
        Assert.True(O("Jugador1").GetComponent<SpriteRenderer>().flipX);
        Assert.False(O("Jugador2").GetComponent<SpriteRenderer>().flipX);
        Assert.True(Bool("Jugador1", "Moviendose"));
        // A nonzero y is set so the next empty step can show x dropping straight to 0 while y is
        // left alone.
        O("Jugador1").GetComponent<Rigidbody2D>().velocity = new Vector2(15, 2);
        juego.Leer("");
        Assert.Equal(new Vector2(0, 2), Velocidad("Jugador1"));
        Assert.False(Bool("Jugador1", "Moviendose"));
    }

    [Fact]
    public void ConMandoSoloCuentanLosEjesDelMando()
    {
        Programa juego = Partida();
        juego.Leer("mando si", "P1_horizontal=1", "P1_horizontal=1");
        Assert.Equal(0, Velocidad("Jugador1").x);
        juego.Leer("P1_horizontal_joy=-0.5 P2_horizontal_joy=0.5");
        Assert.Equal(-7.5f, Velocidad("Jugador1").x);
        Assert.Equal(7.5f, Velocidad("Jugador2").x);
    }

    [Fact]
    public void EmpujeDeLaBalaIgnoraLaEntradaUnTiempo()
    {
        Programa juego = Partida();
        juego.Leer("esperar 30", "P2_Fire", "choca Jugador1 Bala(Clone)", "choca Jugador2 Bala(Clone)");
        Assert.Equal(-5, Velocidad("Jugador1").x);
        Assert.Equal(5, Velocidad("Jugador2").x);
        Assert.True(O("daño1").GetComponent<AudioSource>().isPlaying);
        Assert.True(Bool("Jugador1", "Daño"));
        // Twenty steps of input leave the push of -5 untouched; input counts again only after ten
        // more waited steps.
        for (int i = 0; i < 20; i++) juego.Leer("P1_horizontal=1");
        Assert.Equal(-5, Velocidad("Jugador1").x);
        juego.Leer("esperar 10", "P1_horizontal=1");
        Assert.Equal(15, Velocidad("Jugador1").x);
    }

    [Fact]
    public void SaltoDobleDesdeElSueloYPlataformaQueLleva()
    {
        Programa juego = Partida();
        juego.Leer("P1_Jump");
        Assert.Equal(0, Velocidad("Jugador1").y);
        juego.Leer("choca Pies1 Plataforma1", "");
        Assert.Same(O("Plataforma1").transform, O("Jugador1").transform.parent);
        // The player, now a child of the falling platform, is carried down 0.02 in one step.
        Assert.Equal(-0.02f, O("Jugador1").transform.position.y, 4);
        juego.Leer("P1_Jump");
        Assert.Equal(5, Velocidad("Jugador1").y);
        Assert.True(Bool("Jugador1", "Saltar"));
        Assert.Null(O("particulasSalto(Clone)"));
        juego.Leer("", "P1_Jump");
        Assert.NotNull(O("particulasSalto(Clone)"));
        O("Jugador1").GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // With velocity reset to zero, a third press gives no jump until the feet touch the
        // platform again.
        juego.Leer("", "P1_Jump");
        Assert.Equal(0, Velocidad("Jugador1").y);
        juego.Leer("choca Pies1 Plataforma1", "", "P1_Jump");
        Assert.Equal(5, Velocidad("Jugador1").y);
        juego.Leer("separa Pies1 Plataforma1");
        Assert.Null(O("Jugador1").transform.parent);
        O("Jugador1").GetComponent<Rigidbody2D>().velocity = new Vector2(0, -1);
        juego.Leer("");
        // One step of gravity: -1 - 9.81 × 1.5 × 0.02 = -1.2943.
        Assert.Equal(-1 - 9.81f * 1.5f * 0.02f, Velocidad("Jugador1").y, 4);
    }

    [Fact]
    public void DisparoConLaAnimacionElegidaYEspera()
    {
        Programa juego = Partida(3, 1);
        juego.Leer("esperar 30", "P1_Fire");
        GameObject bala = O("Bala(Clone)");
        // Player 1's bullet starts 0.7 to the right and 0.2 below the player, player 2's mirrors x
        // to -0.7, and each controller name follows that player's selector, 3 and 1.
        Assert.Equal(O("Jugador1").transform.position + new Vector3(0.7f, -0.2f), bala.transform.position);
        Assert.Equal("Disparo3", bala.GetComponent<Animator>().runtimeAnimatorController.name);
        Object.Destroy(bala);
        juego.Leer("P2_Fire");
        bala = O("Bala(Clone)");
        Assert.Equal(O("Jugador2").transform.position + new Vector3(-0.7f, -0.2f), bala.transform.position);
        Assert.Equal("Disparo1", bala.GetComponent<Animator>().runtimeAnimatorController.name);
        Object.Destroy(bala);
        // The shot after twenty waited steps is refused; ten more steps let the next one out.
        juego.Leer("", "P1_Fire", "esperar 20", "P1_Fire");
        Assert.Null(O("Bala(Clone)"));
        juego.Leer("esperar 10", "P1_Fire");
        Assert.NotNull(O("Bala(Clone)"));
    }
}
