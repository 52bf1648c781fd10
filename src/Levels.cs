/*
 * Builds the level-select grid with one copy of the tile prefab per level, laid out cols by raws
 * below the back button. Tiles are numbered from 1 and are enabled only for indices below the
 * profile's unlocked count. Choosing a tile stores its index as the current level and loads the
 * game scene. OnResize repositions the same tiles with the same formula.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Levels : MScene
{
    public GameObject tile;

    public int cols = 4;
    public int raws = 4;

    List<GameObject> btns;

    override protected void InitGui()
    {
        base.InitGui();

        GameObject.Find("Back").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/back" + MApplication.instance.TypeGame);
        getButton("BackBtn").onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();
            Application.LoadLevel("Menu");
        };
        getButton("BackBtn").onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        distribToLayer();
        showBtns();
    }

    void showBtns()
    {
        btns                    = new List<GameObject>();
        // A band 1.1 back-button heights tall is kept free at the top; the rest is split into raws
        // rows, and columns are width / cols / 1.1 apart.
        float   h               = getButton("BackBtn").height * 1.1f;
        float   w               = MApplication.instance.worldViewArea.width / cols / 1.1f;
        float   h2              = (MApplication.instance.worldViewArea.height - h) / raws;

        for (int r = 0; r < raws; ++r)
        {
            for (int c = 0; c < cols; ++c)
            {
                // With width 8 and cols 4, w ≈ 1.82, so column 0 sits 1.36 from the left edge and
                // column 3 about 6.82.
                float x = MApplication.instance.worldViewArea.x + w * (c + 0.75f);
                float y = MApplication.instance.worldViewArea.yMax - h - h2 * (r + 0.4f);

                GameObject g = (UnityEngine.Object.Instantiate(tile, new Vector3(x, y, 0), Quaternion.identity) as GameObject);

                MLevelButton btn = g.GetComponent(typeof(MLevelButton)) as MLevelButton;
                int stars = MApplication.instance.profile.getStars(r * cols + c);
                int levels = MApplication.instance.profile.levels;

                // The level index is r * cols + c; with profile.levels at 5, indices 0–4 are
                // clickable and the rest are disabled.
                if (r * cols + c < levels)
                {
                    btn.SetStars(stars);
                    btn.onClick = delegate(MButton target)
                    {
                        getSound("UpSnd").play();
                        // btns holds the tiles in creation order, so the list index equals r *
                        // cols + c.
                        MApplication.instance.currentLevel = btns.IndexOf(target.gameObject);
                        Application.LoadLevel("Game");
                    };
                    btn.onDown = delegate(MButton button)
                    {
                        getSound("DownSnd").play();
                    };
                } 
                else
                {
                    btn.enable = false;
                }

                MLabel lbl     = g.GetComponentInChildren(typeof (MLabel)) as MLabel;
                lbl.text       = (r * cols + c + 1).ToString();
                btns.Add(g);
            }
        }

        // The template tile is destroyed once all copies exist.
        UnityEngine.Object.Destroy(tile);
    }

    override protected void OnResize()
    {
        base.OnResize();
        float h = getButton("BackBtn").height * 1.1f;
        float w = MApplication.instance.worldViewArea.width / cols / 1.1f;
        float h2 = (MApplication.instance.worldViewArea.height - h) / raws;
        for (int r = 0; r < raws; ++r)
        {
            for (int c = 0; c < cols; ++c)
            {
                // Assumes btns has cols * raws entries from showBtns, so cols and raws must not
                // change in between.
                GameObject g = btns[r * cols + c];
                MButton btn = g.GetComponent(typeof(MButton)) as MButton;

                btn.x = MApplication.instance.worldViewArea.x + w * (c + 0.75f);
                btn.y = MApplication.instance.worldViewArea.yMax - h - h2 * (r + 0.4f);
            }
        }
    }

    override protected void OnBackClick()
    {
        base.OnBackClick();
        Application.LoadLevel("Menu");
    }
}
