/*
 * Turns player input into movement, fire and detonate flags on the Player component each frame
 * while the application is not paused. On desktop it reads the W, A, S, D, Space and F keys plus
 * left-mouse presses on on-screen controls; otherwise it reads touches. An on-screen control is
 * found by the GameObject name of a 2D collider hit by a ray from the main camera through the
 * pointer. Each pressed control is remembered, per finger for touches and in one string for the
 * mouse, so the matching flags can be cleared on release.
 */
using System.Collections.Generic;
using UnityEngine;

public class cross : MonoBehaviour {
    /// <summary>
    /// Remembers which control each finger started on, keyed by Touch.fingerId. All four direction
    /// buttons are stored under one shared value, so a finger that slides across the cross keeps
    /// steering, and lifting it clears all four directions.
    /// </summary>
    private Dictionary<int, string> mapForTouch;
    private bool isDesktop;
    /// <summary>
    /// Mouse counterpart of mapForTouch: the control the held left button last hit, or empty once
    /// that control is released.
    /// </summary>
    private string Touchstr = string.Empty;
    public Player unit;

    private void Start () {
        mapForTouch = new Dictionary<int, string>();
        // The platform is read once here, and Update picks keyboard and mouse or touch from it
        // without checking again.
        isDesktop = MApplication.instance.isDesktop ();
    }

    private void Update () {
        // While paused no handler runs, so flags set before the pause stay as they are until input
        // is read again.
        if (!MApplication.instance.pause) {
            if (isDesktop) {
                Keyboard ();
                Mouse();
            } else {
                Touch ();
            }
        }
    }

    private void Touch()
    {
        foreach (Touch touch in Input.touches) {
            // A lifted finger is released wherever it is, even with no control under it.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                string touchname = string.Empty;
                // A finger that began outside every control has no entry, so its release changes
                // nothing.
                if (mapForTouch.TryGetValue(touch.fingerId, out touchname)) {
                    if (touchname == "cros_BTN") {
                        unit.GO_DOWN = false;
                        unit.GO_LEFT = false;
                        unit.GO_RIGHT = false;
                        unit.WantsUp = false;
                        mapForTouch.Remove (touch.fingerId);
                    } else if (touchname == "fire_btn") {
                        unit.FIRE_BTN = false;
                        mapForTouch.Remove (touch.fingerId);
                    } else if (touchname == "detonat_btn") {
                        unit.DETONATE_BTN = false;
                        mapForTouch.Remove (touch.fingerId);
                    }
                }
                // The raycast below only acts on Began and Moved, so ended touches stop here.
                continue;
            }
            Ray ray = Camera.main.ScreenPointToRay (touch.position);
            // RaycastAll returns every collider along the ray. The first one whose name is a known
            // control wins, and break ends the search, so colliders with other names are passed
            // over.
            foreach (RaycastHit2D hit in Physics2D.RaycastAll(ray.origin, ray.direction)) {
                // On Began a flag is only set, never cleared, so two fingers on different arrows
                // can hold two directions at once.
                if (touch.phase == TouchPhase.Began) {
                    if (hit.collider.gameObject.name == "cros_d") {
                        unit.GO_DOWN = true;
                        // The check keeps a repeated Began for an already mapped finger from
                        // making Dictionary.Add throw on the duplicate key.
                        if (!mapForTouch.ContainsKey(touch.fingerId)) {
                            mapForTouch.Add(touch.fingerId, "cros_BTN");
                        }
                        break;
                    } else if (hit.collider.gameObject.name == "cros_l") {
                        unit.GO_LEFT = true;
                        if (!mapForTouch.ContainsKey(touch.fingerId)) {
                            mapForTouch.Add(touch.fingerId, "cros_BTN");
                        }
                        break;
                    } else if (hit.collider.gameObject.name == "cros_r") {
                        unit.GO_RIGHT = true;
                        if (!mapForTouch.ContainsKey(touch.fingerId)) {
                            mapForTouch.Add(touch.fingerId, "cros_BTN");
                        }
                        break;
                    } else if (hit.collider.gameObject.name == "cros_u") {
                        unit.WantsUp = true;
                        if (!mapForTouch.ContainsKey(touch.fingerId)) {
                            mapForTouch.Add(touch.fingerId, "cros_BTN");
                        }
                        break;
                    } else if (hit.collider.gameObject.name == "fire_btn") {
                        unit.FIRE_BTN = true;
                        if (!mapForTouch.ContainsKey(touch.fingerId)) {
                            mapForTouch.Add(touch.fingerId, hit.collider.gameObject.name);
                        }
                        break;
                    } else if (hit.collider.gameObject.name == "detonat_btn") {
                        unit.DETONATE_BTN = true;
                        if (!mapForTouch.ContainsKey(touch.fingerId)) {
                            mapForTouch.Add(touch.fingerId, hit.collider.gameObject.name);
                        }
                        break;
                    }
                } else if (touch.phase == TouchPhase.Moved) {
                    string touchname = string.Empty;
                    // On Moved, what counts is the control the finger started on, not the one
                    // under it now. A cross finger that slides from cros_l onto cros_u switches to
                    // up alone, while a finger that began on fire_btn keeps FIRE_BTN true as long
                    // as its ray hits any collider.
                    if (mapForTouch.TryGetValue(touch.fingerId, out touchname)) {
                        // Unlike Began, a move clears the other three directions, so one cross
                        // finger steers in only one direction at a time. Over a collider that is
                        // not part of the cross nothing changes, and the last direction holds.
                        if (touchname == "cros_BTN") {
                            if (hit.collider.gameObject.name == "cros_d") {
                                unit.GO_DOWN = true;
                                unit.GO_LEFT = false;
                                unit.GO_RIGHT = false;
                                unit.WantsUp = false;
                                break;
                            } else if (hit.collider.gameObject.name == "cros_l") {
                                unit.GO_LEFT = true;
                                unit.GO_DOWN = false;
                                unit.GO_RIGHT = false;
                                unit.WantsUp = false;
                                break;
                            } else if (hit.collider.gameObject.name == "cros_r") {
                                unit.GO_RIGHT = true;
                                unit.GO_DOWN = false;
                                unit.GO_LEFT = false;
                                unit.WantsUp = false;
                                break;
                            } else if (hit.collider.gameObject.name == "cros_u") {
                                unit.WantsUp = true;
                                unit.GO_DOWN = false;
                                unit.GO_LEFT = false;
                                unit.GO_RIGHT = false;
                                break;
                            }
                        }
                        if (touchname == "fire_btn") {
                            unit.FIRE_BTN = true;
                            break;
                        }
                        if (touchname == "detonat_btn") {
                            unit.DETONATE_BTN = true;
                            break;
                        }
                    }
                }
            }
        }
        
    }

    private void Mouse() {
        // The held button is checked every frame, so dragging across the cross switches direction,
        // just as a moving touch does.
        if (Input.GetMouseButton (0)) {
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit2D[] hits = Physics2D.RaycastAll (ray.origin, ray.direction);
            foreach (RaycastHit2D hit in hits) {
                if (hit.collider.gameObject.name == "cros_d") {
                    unit.GO_DOWN = true;
                    unit.GO_LEFT = false;
                    unit.GO_RIGHT = false;
                    unit.WantsUp = false;
                    // Recorded so the release below knows which flags to clear.
                    Touchstr = "cros_BTN";
                    break;
                } else if (hit.collider.gameObject.name == "cros_l") {
                    unit.GO_LEFT = true;
                    unit.GO_DOWN = false;
                    unit.GO_RIGHT = false;
                    unit.WantsUp = false;
                    Touchstr = "cros_BTN";
                    break;
                } else if (hit.collider.gameObject.name == "cros_r") {
                    unit.GO_RIGHT = true;
                    unit.GO_DOWN = false;
                    unit.GO_LEFT = false;
                    unit.WantsUp = false;
                    Touchstr = "cros_BTN";
                    break;
                } else if (hit.collider.gameObject.name == "cros_u") {
                    unit.WantsUp = true;
                    unit.GO_DOWN = false;
                    unit.GO_LEFT = false;
                    unit.GO_RIGHT = false;
                    Touchstr = "cros_BTN";
                    break;
                } else if (hit.collider.gameObject.name == "fire_btn") {
                    unit.FIRE_BTN = true;
                    Touchstr = "fire_btn";
                    break;
                } else if (hit.collider.gameObject.name == "detonat_btn") {
                    unit.DETONATE_BTN = true;
                    Touchstr = "detonat_btn";
                    break;
                }
            }
        }

        // Release clears flags by the recorded control, not by what is under the pointer now. A
        // click that hit no control leaves Touchstr empty and changes nothing.
        if (Input.GetMouseButtonUp (0)) {
            if (Touchstr == "cros_BTN") {
                unit.GO_DOWN = false;
                unit.GO_LEFT = false;
                unit.GO_RIGHT = false;
                unit.WantsUp = false;
                Touchstr = string.Empty;
            } else if (Touchstr == "fire_btn") {
                unit.FIRE_BTN = false;
                Touchstr = string.Empty;
            } else if (Touchstr == "detonat_btn") {
                unit.DETONATE_BTN = false;
                Touchstr = string.Empty;
            }
        }
    }

    private void Keyboard () {
        // Press and release edges are handled separately, so holding A and D together sets both
        // GO_LEFT and GO_RIGHT, and each flag drops only when its own key is released.
        if (Input.GetKeyDown (KeyCode.D)) {
            unit.GO_RIGHT = true;
        }
        if (Input.GetKeyDown (KeyCode.A)) {
            unit.GO_LEFT = true;
        }
        if (Input.GetKeyDown (KeyCode.W)) {
            unit.WantsUp = true;
        }
        if (Input.GetKeyDown (KeyCode.S)) {
            unit.GO_DOWN = true;
        }
        if (Input.GetKeyDown (KeyCode.Space)) {
            unit.FIRE_BTN = true;
        }

        if (Input.GetKeyDown (KeyCode.F)) {
            unit.DETONATE_BTN = true;
        }

        if (Input.GetKeyUp (KeyCode.D)) {
            unit.GO_RIGHT = false;
        }
        if (Input.GetKeyUp (KeyCode.A)) {
            unit.GO_LEFT = false;
        }
        if (Input.GetKeyUp (KeyCode.W)) {
            unit.WantsUp = false;
        }
        if (Input.GetKeyUp (KeyCode.S)) {
            unit.GO_DOWN = false;
        }
        if (Input.GetKeyUp (KeyCode.Space)) {
            unit.FIRE_BTN = false;
        }

        if (Input.GetKeyUp (KeyCode.F)) {
            unit.DETONATE_BTN = false;
        }

    }

}
