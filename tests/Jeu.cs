/*
 * Plays the level line by line through Jouer and checks what the scripts do to positions, forces,
 * hearts, score and the end screen. The constructor redirects the console, reloads scene 0 and
 * plays one empty frame. Every test therefore starts from a fresh level whose scripts have already
 * run Start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Niveau;

// The engine's state is static: one class, so that the tests do not run side by side.
public class Jeu
{
    readonly StringWriter sortie = new StringWriter();

    public Jeu()
    {
        // Redirected first, so everything printed from here on, sound names included, collects in
        // sortie.
        Console.SetOut(sortie);
        Charger();
        Jouer("");
    }

    static float X => joueur.transform.position.x;
    static GameObject Monstre => GameObject.FindGameObjectWithTag("Monstre");

    // The end image shows, walking stops, and scene 0 loads anew 2 s later, not before.
    static void FinDePartie(Color couleur, string texte)
    {
        Assert.True(fin.gameObject.activeSelf);
        Assert.Equal(couleur, fin.color);
        Assert.Equal(texte, fin.gameObject.GetComponentInChildren<Text>().text);
        var ancien = joueur;
        // Nineteen frames add 1.9 s, still short of the 2 s, so the player must neither move nor
        // be replaced. Two more frames pass the limit, and a new player with 3 pv appears.
        for (int i = 0; i < 19; i++)
        {
            Jouer("RightArrow");
        }
        Assert.Equal(0, X);
        Assert.Same(ancien, joueur);
        Jouer("");
        Jouer("");
        Assert.NotSame(ancien, joueur);
        Assert.Equal(3, joueur.GetComponent<SystemeVie>().pv);
    }

    [Fact]
    public void Marche()
    {
        Jouer("RightArrow");
        // Speed 5 for one 0.1 s frame gives 0.5.
        Assert.Equal(0.5f, X, 4);
        Assert.False(joueur.GetComponent<SpriteRenderer>().flipX);
        Jouer("LeftArrow");
        Assert.Equal(0, X, 4);
        Assert.True(joueur.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void SauteUneFoisParAtterrissage()
    {
        // Space held over two lines is one press. Releasing it and pressing again in the air adds
        // nothing, so the force stays at one jump of 300 until a Sol contact allows a second.
        foreach (var ligne in new[] { "Space", "Space", "", "Space" })
        {
            Jouer(ligne);
        }
        Assert.Equal(300, joueur.GetComponent<Rigidbody2D>().force.y);
        Jouer("Sol");
        Jouer("Space");
        Assert.Equal(600, joueur.GetComponent<Rigidbody2D>().force.y);
    }

    [Fact]
    public void EpeeTueSeulementPendantLAttaque()
    {
        Jouer("LeftArrow A");
        Assert.Equal(X - 1, epee.transform.position.x);
        Assert.Equal(90, epee.transform.eulerAngles.z);
        // Without A in this line the sword is back at rest, so the monster survives. With A in the
        // next line it is killed.
        Jouer("Monstre");
        Assert.Equal(0, epee.transform.eulerAngles.z);
        Assert.NotNull(Monstre);
        Jouer("A Monstre");
        Assert.Null(Monstre);
    }

    [Fact]
    public void MonstrePatrouille()
    {
        var x = Enumerable.Range(0, 40).Select(i => { Jouer(""); return Monstre.transform.position.x; }).ToList();
        Assert.InRange(x.Max(), 5.8f, 6);
        Assert.InRange(x.Min(), 2, 2.2f);
    }

    [Fact]
    public void ChaqueMonstreCouteUnCoeur()
    {
        Jouer("Monstre");
        Jouer("");
        Assert.Equal(2, joueur.GetComponent<SystemeVie>().pv);
        Assert.Equal(new[] { true, true, false }, coeurs.Select(c => c.enabled));
        Jouer("Monstre Monstre");
        FinDePartie(Color.red, "Game Over!");
    }

    [Fact]
    public void RecoltablesComptentCentPoints()
    {
        foreach (var ligne in new[] { "Recoltable", "Sol", "Recoltable", "" })
        {
            Jouer(ligne);
        }
        Assert.Equal("Score : 200", score.text);
        Assert.Null(GameObject.FindGameObjectWithTag("Recoltable"));
    }

    [Fact]
    public void FinGagne()
    {
        Jouer("Fin");
        FinDePartie(Color.green, "Win !");
    }

    [Fact]
    public void ChutePerd()
    {
        Jouer("mort");
        FinDePartie(Color.red, "Game Over!");
    }

    [Fact]
    public void ScriptDeTestEcrit()
    {
        Jouer("");
        Assert.Equal(new[] { "Coucou tout le monde", "Spaghetti", "Spaghetti" }, sortie.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }
}
