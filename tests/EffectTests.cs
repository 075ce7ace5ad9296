/*
 * Builds a scene with a main camera, a second camera carrying UIViewport with two corner
 * transforms, and a renderer carrying RenderQuene. It runs one frame, then checks the fitted
 * camera's viewport rect and size and the material's render queue.
 */
using UnityEngine;
using Xunit;

/// <summary>A camera fitted to a region, and an effect's render queue, run by the engine's stand-in.</summary>
public class EffectTests
{
    [Fact]
    public void UIViewportFitsItsCameraToTheCornersAndRenderQueneSetsTheQueue()
    {
        UIViewport fit = null;
        RenderQuene queue = null;
        Engine.AddScene("Effects", () =>
        {
            var main = new GameObject("Main Camera") { tag = "MainCamera" };
            main.AddComponent<Camera>();
            fit = new GameObject("Viewport").AddComponent<Camera>().gameObject.AddComponent<UIViewport>();
            fit.topLeft = new GameObject("TopLeft").transform;
            fit.topLeft.localPosition = new Vector3(-0.5f, 0.5f, 0);
            fit.bottomRight = new GameObject("BottomRight").transform;
            fit.bottomRight.localPosition = new Vector3(0.5f, -0.5f, 0);
            GameObject effect = new GameObject("Effect");
            effect.AddComponent<Renderer>();
            queue = effect.AddComponent<RenderQuene>();
            queue.m_renderQueue = 3000;
        });
        Engine.LoadScene("Effects");
        Engine.Frame(0.02f);
        Camera camera = fit.GetComponent<Camera>();
        // The stub's screen is 1280x720 and the main camera's orthographicSize is 1, so one world
        // unit is 360 pixels. TopLeft therefore projects to (460, 540) and BottomRight to (820,
        // 180), which gives this rect.
        Assert.Equal(new Rect(460f / 1280, 180f / 720, 360f / 1280, 0.5f), camera.rect);
        Assert.Equal(0.5f, camera.orthographicSize);
        Assert.Equal(3000, queue.GetComponent<Renderer>().material.renderQueue);
    }
}
