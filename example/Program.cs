/*
 * Passes each line of standard input to Scene.Call, which runs a script's public method and one
 * Update, and reports the lines it could not match. It then prints every GameObject in creation
 * order with its active state, text, sprite and marker texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene, calls one public method for each line typed, then shows the scene.
Scene scene = new Scene();
string line;
// ReadLine returns null at end of input, which ends the loop; an empty line still reaches Call and
// is reported.
while ((line = Console.ReadLine()) != null)
{
    if (!scene.Call(line))
    {
        Console.WriteLine("Can't call: " + line);
    }
}
foreach (GameObject gameObject in GameObject.sceneObjects)
{
    Console.WriteLine(gameObject.name + (gameObject.activeSelf ? "" : " (inactive)")
        + (gameObject.GetComponent<Text>() is Text text ? " text \"" + text.text + "\"" : "")
        + (gameObject.GetComponent<SpriteRenderer>() is SpriteRenderer renderer
            ? " sprite " + renderer.sprite?.name : "")
        + (gameObject.GetComponent<Renderer>()?.material.GetTexture("_SourceNewTex_1") is Texture marker ? " marker " + marker.name : "")
        + (gameObject.GetComponent<Image>() is Image image ? " sprite " + image.sprite?.name : ""));
}
