/*
 * Swaps a tk2d text mesh for a Unity TextMesh using built-in Arial when the current language is in
 * a fixed list, and swaps back when it is not. The check runs at the end of the frame each time
 * the component is enabled. wasDynamic records which mode is live, so each swap happens once per
 * change. While the fallback TextMesh exists, Update copies tk2d's text into it. The original
 * materials are kept in lastMaterial and restored on the way back.
 */
using System;
using System.Collections;
using UnityEngine;

public class LocalizedTextMesh : MonoBehaviour
{
    private Material[] lastMaterial;
    private Font _bFont;
    private bool wasDynamic;
    private string lastText;
    private tk2dTextMesh tktm;
    private TextMesh tm;
    public Font BuiltinFont{
        get{
            if (_bFont == null)
            {
                // The built-in Arial is loaded on first use and cached.
                _bFont = Resources.GetBuiltinResource(typeof(Font),"Arial.ttf") as Font;
            }
            return _bFont;
        }
    }

    void Update()
    {
        if (tm != null)
        {
            // The text is copied only when it changes, and tk2d stays the source of truth.
            if (lastText != tktm.text)
            {
                lastText = tktm.text;
                tm.text = tktm.text;
            }
        }
    }

    private void Awake()
    {
        tktm = GetComponent<tk2dTextMesh>();
    }

    private void OnEnable()
    {
        StartCoroutine(LocalizeAtEndOfFrame());
    }

    private IEnumerator LocalizeAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        OnLocalize();
    }
    
    private void OnLocalize()
    {
        if (needsDynamic(I2.Loc.LocalizationManager.CurrentLanguage))
        {
            if (!wasDynamic)
            {
                wasDynamic = true;
                FallbackToDynamicFont();
            }
        }
        else
        {
            if (wasDynamic)
            {
                wasDynamic = false;
                UnFallbackToDynamicFont();
            }
        }
    }

    private void UnFallbackToDynamicFont()
    {
        // tm stays null until the fallback coroutine adds it, so there is nothing to undo before
        // that.
        if (tm == null) return;
        StartCoroutine(UnFallbackToDynamicFontCoroutine());
    }

    private IEnumerator UnFallbackToDynamicFontCoroutine()
    {
        string txt = tm.text;
        Destroy(tm);
        Destroy(GetComponent<TextWidthLimiter>());
        // Destroy takes effect at the end of the frame, and only one MeshFilter is allowed per
        // GameObject. The wait lets the TextMesh's filter go before a new one is added.
        yield return new WaitForEndOfFrame();
        MeshFilter filt = gameObject.AddComponent<MeshFilter>();
        tk2dTextMesh tk2dMesh = GetComponent<tk2dTextMesh>();
        tk2dMesh.meshFilter = filt;
        filt.sharedMesh = tk2dMesh.mesh;
        tk2dMesh.enabled = true;
        MeshRenderer meshRendererComponent = GetComponent<MeshRenderer>();
        // Restores the materials saved when the fallback was applied.
        meshRendererComponent.materials = lastMaterial;
        tk2dMesh.text = txt;
        tm = null;
    }

    private bool needsDynamic(string currentLanguage)
    {
        // Exact match on the language name, so any other name keeps the tk2d mesh.
        string[] list = new string[]{ "Russian", "Japanese", "Korean", "Chinese (Simplified)","Chinese (Traditional)"};
        return Array.IndexOf(list, currentLanguage) > -1;
    }

    private void FallbackToDynamicFont()
    {
        StartCoroutine(FallbackToDynamicFontCoroutine());
    }

    private IEnumerator FallbackToDynamicFontCoroutine()
    {
        Destroy(GetComponent<MeshFilter>());
        MeshRenderer meshRendererComponent = GetComponent<MeshRenderer>();
        // The tk2d materials are saved here for the swap back, and the renderer is left with a
        // single empty slot.
        lastMaterial = meshRendererComponent.materials;
        meshRendererComponent.materials = new Material[1];
            
        // Waits for the MeshFilter destroy to take effect before adding the TextMesh.
        yield return new WaitForEndOfFrame();
        tk2dTextMesh otm = GetComponent<tk2dTextMesh>();
        tm = gameObject.AddComponent<TextMesh>();
        float width = otm.wordWrapWidth;
        tm.fontSize = 30;
        tm.font = BuiltinFont;
        // Cast to int: a scale.x of 0.5 gives 8.5, which becomes 8.
        tm.characterSize = (int) (otm.scale.x * 17);
        tm.anchor = otm.anchor;
        // Alignment comes from the anchor's name. UpperCenter gives Center, MiddleLeft gives Left,
        // and anything else, such as LowerRight, gives Right.
        string tmAl = tm.anchor.ToString().ToLower();
        if (tmAl.Contains("center"))
        {
            tm.alignment = TextAlignment.Center;
        }
        else if (tmAl.Contains("left"))
        {
            tm.alignment = TextAlignment.Left;
        }
        else
        {
            tm.alignment = TextAlignment.Right;
        }
        tm.lineSpacing = .85f;
        tm.fontStyle = FontStyle.Bold;
        tm.text = otm.text;
        // A WidthLimiterAmount sets the width when present. Otherwise the width is the wrap width
        // times local x scale, so 400 * 0.5 = 200.
        if (gameObject.GetComponent<WidthLimiterAmount>())
        {
            gameObject.AddComponent<TextWidthLimiter>().myWidth = gameObject.GetComponent<WidthLimiterAmount>().amount;
        }
        else
        {
            gameObject.AddComponent<TextWidthLimiter>().myWidth = width*otm.transform.localScale.x;
        }
        UpdateColor();
    }

    private void UpdateColor()
    {
        tk2dTextMesh tkm;
        if (tkm = GetComponent<tk2dTextMesh>())
        {
            TextMesh tm;
            if (tm = gameObject.GetComponent<TextMesh>())
            {
                // The tk2d color carries over only for fonts whose names contain "basic" or
                // "cheese", and all others get white.
                if (tkm.font.name.Contains("basic") || tkm.font.name.Contains("cheese")) tm.color = tkm.color; else tm.color = Color.white;
            }
        }
    }
}
