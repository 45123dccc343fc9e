/*
 * Registers builders for the menu and the match with the Host, which runs one whenever that scene
 * loads. The menu is one object holding GameStart. The match adds the controller, two spawn
 * triggers, four players sharing two bullet prefabs by team, and two capture points, each with a
 * node. Every object passes through Place, so each gets a circle collider.
 */
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code, from the plainest objects that the scripts look up. Red
/// base on the left, blue base on the right, a capture point with its node above and below the
/// middle.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register("MainMenu", BuildMainMenu);
        Host.Register("BattleOfSmilies", BuildBattle);
    }

    static void BuildMainMenu()
    {
        new GameObject("Menu").AddComponent<GameStart>();
    }

    static void BuildBattle()
    {
        GameObject controller = new GameObject("GameController");
        controller.AddComponent<GameControllerScript>();
        controller.AddComponent<tk2dSprite>();
        controller.AddComponent<Renderer>();

        // Spawn triggers of radius 3 at x = ±12 overlap the players placed 2 units above and below
        // them, since 2 is under 3 + 0.5.
        Place(new GameObject("RedSpawn"), -12f, 0f, 3f, true).tag = "RedSpawn";
        Place(new GameObject("BlueSpawn"), 12f, 0f, 3f, true).tag = "BlueSpawn";

        // Prefabs stay out of the scene, so they never update or collide. Only their "(Clone)"
        // copies move and hit.
        Rigidbody2D redBullet = BulletPrefab("RedBullet");
        Rigidbody2D blueBullet = BulletPrefab("BlueBullet");
        AddPlayer("Player1", -12f, 2f, redBullet);
        AddPlayer("Player2", -12f, -2f, redBullet);
        AddPlayer("Player3", 12f, 2f, blueBullet);
        AddPlayer("Player4", 12f, -2f, blueBullet);

        AddPoint("PointTop", 5f);
        AddPoint("PointBottom", -5f);
    }

    static void AddPlayer(string name, float x, float y, Rigidbody2D bullet)
    {
        GameObject player = Place(new GameObject(name), x, y, 0.5f, false);
        // Each player's tag is its own name, distinct from the team bullet tags.
        player.tag = name;
        player.AddComponent<PlayerMovement>();
        player.AddComponent<PlayerShooting>().bullet = bullet;
        player.AddComponent<tk2dSprite>();
        // At the 0.02 s step, drag 10 keeps 1 / (1 + 10 × 0.02) ≈ 0.83 of the velocity each frame.
        player.AddComponent<Rigidbody2D>().drag = 10f;
        player.AddComponent<AudioSource>();
    }

    static Rigidbody2D BulletPrefab(string tag)
    {
        GameObject bullet = Place(Host.Prefab(tag), 0f, 0f, 0.25f, false);
        bullet.tag = tag;
        bullet.AddComponent<Bullet>();
        return bullet.AddComponent<Rigidbody2D>();
    }

    static void AddPoint(string name, float y)
    {
        GameObject point = Place(new GameObject(name), 0f, y, 2f, true);
        point.tag = "Capture";
        point.AddComponent<CapturePoint>();
        point.AddComponent<tk2dSprite>();

        // The node shares its point's position, but it has a smaller radius and stays "Untagged".
        GameObject node = Place(new GameObject(name + "Node"), 0f, y, 1f, true);
        node.AddComponent<Node_Script>();
        node.AddComponent<tk2dSpriteAnimator>();
    }

    /// <summary>Puts the object at (x, y) with a circle collider of that radius.</summary>
    static GameObject Place(GameObject gameObject, float x, float y, float radius, bool trigger)
    {
        gameObject.transform.position = new Vector3(x, y, 0f);
        Collider2D collider = gameObject.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return gameObject;
    }
}
