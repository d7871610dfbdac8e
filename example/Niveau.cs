// Does the engine's part: builds the level as scene 0, plays one frame of 0.1 s per typed line and
// delivers the contacts that the line names.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Niveau
{
    /// <summary>
    /// Hold the current scene's objects. Construire assigns them anew on each load, so after a
    /// reload they point at the new objects, which the tests rely on.
    /// </summary>
    public static GameObject joueur, epee;
    public static Image[] coeurs;
    public static Image fin;
    public static Text score;

    /// <summary>
    /// Plays one frame for each line of standard input until the input ends, and prints the state
    /// line that Jouer returns for that frame.
    /// </summary>
    static void Main()
    {
        Charger();
        string ligne;
        while ((ligne = Console.ReadLine()) != null)
        {
            Console.WriteLine(Jouer(ligne));
        }
    }

    public static void Charger()
    {
        // Scene 0 is built by Construire, so a script that reloads scene 0 gets a freshly built
        // level and fresh static fields.
        SceneManager.scenes = new Action[] { Construire };
        SceneManager.LoadScene(0);
    }

    static GameObject Objet(string nom, string tag, float x)
    {
        var o = new GameObject(nom) { tag = tag };
        o.transform.position = new Vector3(x, 0, 0);
        // The collider is what Jouer hands to the sword's OnTriggerEnter2D.
        o.AddComponent<Collider2D>();
        return o;
    }

    static void Construire()
    {
        score = new GameObject("Score").AddComponent<Text>();
        fin = new GameObject("ImageDeFin").AddComponent<Image>();
        // Making the end text a child of the end image lets GetComponentInChildren find it, both
        // in Jouer and in the tests.
        new GameObject("TexteDeFin").AddComponent<Text>().transform.parent = fin.transform;
        fin.gameObject.SetActive(false);

        joueur = Objet("Joueur", "Player", 0);
        joueur.AddComponent<SpriteRenderer>();
        joueur.AddComponent<Rigidbody2D>();
        joueur.AddComponent<AudioSource>();
        joueur.AddComponent<Deplacement>().vitesse = 5;
        var s = joueur.AddComponent<saut>();
        s.Saut = 300;
        s.sonSaut = new AudioClip { name = "sonSaut" };
        joueur.AddComponent<SystemeVie>().imageDeFin = fin;
        joueur.AddComponent<CollisionCollectable>().score = score;
        joueur.AddComponent<CollisionFin>().imageDeFin = fin;
        joueur.AddComponent<collisionmort>().imageDeFin = fin;

        // A null tag matches no typed word, so the sword itself is never delivered as a contact.
        epee = Objet("Epee", null, 1);
        epee.AddComponent<AudioSource>();
        epee.AddComponent<AttaqueEpee>().sonEpee = new AudioClip { name = "sonEpee" };

        var m = Objet("Monstre", "Monstre", 4).AddComponent<DeplacementMonstre>();
        m.vitesse = 2;
        m.distanceDeplacement = 2;

        coeurs = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            coeurs[i] = new GameObject("Coeur" + (i + 1)).AddComponent<Image>();
            var c = coeurs[i].gameObject.AddComponent<AfficherCoeur>();
            c.numeroCoeur = i + 1;
            c.imageDuCoeur = coeurs[i];
        }

        // Two objects share the Recoltable tag. A lookup returns the first active one, so the
        // second is found only once the first is gone.
        foreach (var tag in new[] { "Sol", "Recoltable", "Recoltable", "Fin", "mort" })
        {
            Objet(tag, tag, 0);
        }
        new GameObject("Test").AddComponent<test>();
    }

    public static string Jouer(string ligne)
    {
        var mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var touches = Enum.GetNames<KeyCode>();
        // Words that name a KeyCode are held during this frame. Every other word is a tag whose
        // object touches after the frame. For "A Monstre", A is held for the frame, then the
        // monster is delivered.
        GameObject.Step(0.1f, mots.Where(touches.Contains).Select(Enum.Parse<KeyCode>));
        foreach (var mot in mots.Where(m => !touches.Contains(m)))
        {
            var o = GameObject.FindGameObjectWithTag(mot);
            if (o == null)
            {
                Console.WriteLine(mot + " : aucun objet");
                continue;
            }
            // The sword sees the contact first. If its handler removed the object, the second
            // lookup no longer returns it and the player gets no collision, so a monster killed by
            // the sword never reaches the player's scripts.
            epee.SendMessage("OnTriggerEnter2D", o.GetComponent<Collider2D>());
            if (GameObject.FindGameObjectWithTag(mot) == o)
            {
                joueur.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = o });
            }
        }

        var p = joueur.transform;
        var monstre = GameObject.FindGameObjectWithTag("Monstre");
        // A missing monster is reported as mort. The end text is appended only while the end image
        // is active.
        return $"joueur {p.position.x:0.##} {(joueur.GetComponent<SpriteRenderer>().flipX ? "gauche" : "droite")}"
            + $" force {joueur.GetComponent<Rigidbody2D>().force.y} | epee {epee.transform.position.x:0.##} {epee.transform.eulerAngles.z}"
            + $" | monstre {(monstre == null ? "mort" : monstre.transform.position.x.ToString("0.##"))}"
            + $" | pv {joueur.GetComponent<SystemeVie>().pv} coeurs {coeurs.Count(c => c.enabled)} | {score.text}"
            + (fin.gameObject.activeSelf ? " | " + fin.gameObject.GetComponentInChildren<Text>().text : "");
    }
}
