using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static helpers the level scripts call every physics step to move, turn and show things as the
/// ball's x position advances. Speeds are per second; every move stops exactly at its target.
/// </summary>
public static class magic_moves
{
    /// <summary>
    /// Once the ball reaches x = start, obj moves toward target at speed: "top" raises y, "down"
    /// lowers y, "right" raises x, "left" lowers x, "out" lowers z. An object already at or past
    /// its target in that direction stays put.
    /// </summary>
    public static void move(GameObject ball, GameObject obj, string dir, float target, float start, float speed)
    {
        if (ball.transform.position.x >= start) step(obj, dir, target, speed);
    }

    /// <summary>
    /// As move, but it acts once the ball is within start units of obj along x.
    /// </summary>
    public static void move2(GameObject ball, GameObject obj, string dir, float target, float start, float speed)
    {
        if (ball.transform.position.x >= obj.transform.position.x - start) step(obj, dir, target, speed);
    }

    /// <summary>
    /// While the ball's x is between from and to, the camera's y moves toward target ("top" up,
    /// "down" down).
    /// </summary>
    public static void movecam(GameObject ball, GameObject cam, string dir, float target, float from, float to, float speed)
    {
        float x = ball.transform.position.x;
        if (x >= from && x <= to) step(cam, dir, target, speed);
    }

    static void step(GameObject obj, string dir, float target, float speed)
    {
        Vector3 p = obj.transform.position;
        float d = speed * Time.deltaTime;
        if (dir == "top" && p.y < target) p.y = Mathf.Min(p.y + d, target);
        else if (dir == "down" && p.y > target) p.y = Mathf.Max(p.y - d, target);
        else if (dir == "right" && p.x < target) p.x = Mathf.Min(p.x + d, target);
        else if (dir == "left" && p.x > target) p.x = Mathf.Max(p.x - d, target);
        else if (dir == "out" && p.z > target) p.z = Mathf.Max(p.z - d, target);
        obj.transform.position = p;
    }

    /// <summary>
    /// Once the ball reaches x = start, obj turns toward angle (degrees) at speed: "cl" about z
    /// falling, "ncl" about z rising, "ycl" about y rising, "xcl" about x rising, "xncl" about x
    /// falling. From x = end on it stands at angle at once.
    /// </summary>
    public static void rotate(GameObject ball, GameObject obj, string dir, float angle, float start, float end, float speed)
    {
        float x = ball.transform.position.x;
        if (x < start) return;
        int axis = dir == "ycl" ? 1 : (dir == "xcl" || dir == "xncl") ? 0 : 2;
        bool rising = dir == "ncl" || dir == "ycl" || dir == "xcl";
        Vector3 e = obj.transform.eulerAngles;
        // The angle still to turn in the word's direction, in [0, 360).
        float left = (((rising ? angle - e[axis] : e[axis] - angle) % 360) + 360) % 360;
        float d = speed * Time.deltaTime;
        if (x >= end || d >= left) e[axis] = angle;
        else e[axis] += rising ? d : -d;
        obj.transform.eulerAngles = e;
    }

    /// <summary>
    /// The hint is shown while the ball's x is between from and to, and hidden outside.
    /// </summary>
    public static void popText(GameObject ball, Text text, float from, float to)
    {
        float x = ball.transform.position.x;
        text.gameObject.SetActive(x >= from && x <= to);
    }

    /// <summary>
    /// While the ball is inside the box x1..x2, y1..y2, its gravity points up for "top" and down for
    /// "down", and the camera's gravity_inverse follows; follow 1 turns camera follow on.
    /// </summary>
    public static void change_gravity(GameObject ball, GameObject cam, string dir, float y1, float y2, float x1, float x2, int follow)
    {
        Vector3 p = ball.transform.position;
        if (p.x < Mathf.Min(x1, x2) || p.x > Mathf.Max(x1, x2) || p.y < Mathf.Min(y1, y2) || p.y > Mathf.Max(y1, y2)) return;
        ball_script bs = ball.GetComponent<ball_script>();
        camera_script cs = cam.GetComponent<camera_script>();
        bs.gravity = dir == "top" ? Mathf.Abs(bs.gravity) : -Mathf.Abs(bs.gravity);
        cs.gravity_inverse = dir == "top";
        if (follow == 1) cs.follow = true;
    }
}
