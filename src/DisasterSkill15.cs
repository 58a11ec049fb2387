/*
 * Makes the disaster vanish and replaces it with several copies that sweep back and forth across
 * its move box for skillDelay seconds. Entering Prepare registers the skill and plays the
 * disappear animation. The next update moves to Stay, which takes a set of row heights from
 * mainData, spawns one copy per row and hides the original. update moves each copy, reverses it at
 * the end of its row and hit-tests its contact box. Over fades the copies out, returns the row set
 * to mainData, shows the original again and drops back to None.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using EducationUI;
using SkillUI;
using EducationObject;
using Spine.Unity;
public class DisasterSkill15PointObject
{
    /// <summary>
    /// Row heights as fractions of the move box height, with one copy per entry.
    /// </summary>
    public List<float> ys;
    public int id;
    public int useCount;
    public DisasterSkill15PointObject()
    {
        ys = new List<float>();
    }
}
public class DisasterSkill15Object
{
    public Vector2 speedVector;
    public DisasterNode node;
    public DisasterNodeObject nodeObject;

    private float _distance;

    private Vector2 _sp;

    private Vector2 _tp;

    public Vector2 xy1;

    public Vector2 xy2;

    /// <summary>
    /// Restarts the leg from xy1 toward xy2 and flips the node to face it: scaleX is -1 when
    /// heading toward larger x and 1 otherwise.
    /// </summary>
    public void start()
    {
        _sp = xy1;
        _tp = xy2;
        _distance = Vector2.Distance(_sp, _tp);
        speedVector = FloatConvert.toV2(Vector2Convert.radian(_sp, _tp));
        node.scaleX = speedVector.x > 0 ? -1 : 1;
    }

    public bool checkDistance
    {
        get
        {
            // Measured from the leg start, so a copy that overshoots still turns; the overshoot
            // carries into the next leg.
            return Vector2.Distance(node.xy, _sp) >= _distance;
        }
    }

    /// <summary>
    /// Swaps the endpoints and restarts, so each copy ping-pongs between the two ends of its row.
    /// </summary>
    public void change()
    {
        var t = xy1;
        xy1 = xy2;
        xy2 = t;
        this.start();
    }
}
public class DisasterSkill15 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private DisasterSkill15Status _status;
    private ExtendList<DisasterSkill15Object> _nodes;
    private DisasterSkill15PointObject _pointObject;

    private DisasterSkill15Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill15Status.None)
            {
                disasterNodeObject.playHoldAni();
                stopMoveRate();
            }
            else if (_status == DisasterSkill15Status.Prepare)
            {
                startMoveRate();
                disaster.registerSkill(false);
                disaster.ignoreContactSpace = true;
                disaster.ignoreHomingFollow = true;

                _delay = disasterNodeObject.playDisappearAni();
            }
            else if (_status == DisasterSkill15Status.Stay)
            {
                // Stay lasts skillDelay seconds from when the copies are spawned.
                _delay = skillDelay;

                createNodes();
                disasterNode.visible = false;
            }
            else if (_status == DisasterSkill15Status.Over)
            {
                foreach (var item in _nodes.ToArray)
                {
                    // Per-item copy captured by the fade's completion callback, which removes the
                    // node after 1/3 s.
                    var item1 = item;
                    item.node.TweenFade(0, 1f / 3).OnComplete(delegate ()
                    {
                        item1.node.parent.RemoveChild(item1.node, true);
                    });
                }
                // The list is cleared at once; the fading nodes are reached only through their
                // callbacks.
                _nodes.Clear();

                // Returns the row set taken in createNodes to mainData.
                mainData.pushDisasterSkill15PointObject(_pointObject);
                _pointObject = null;
                disasterNode.visible = true;
                disaster.removeRegisterSkill();
                disaster.ignoreContactSpace = false;
                disaster.ignoreHomingFollow = false;

                status = DisasterSkill15Status.None;
            }
        }
    }
    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _nodes = new ExtendList<DisasterSkill15Object>();
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        // mainData prepares the row sets for this disaster's data before any cast can pop one.
        mainData.initDisasterSkill15PointObject(disasterData);
        status = DisasterSkill15Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        // Prepare lasts one update; Stay starts on the next call.
        if (_status == DisasterSkill15Status.Prepare)
        {
            status = DisasterSkill15Status.Stay;
        }
        else if (_status == DisasterSkill15Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill15Status.Over;
            }
        }

        foreach (var item in _nodes.ToArray)
        {
            // Each copy moves dt * skillMoveSpeed * DisasterSpeedCF along its direction per frame.
            float distance = dt * disaster.skillMoveSpeed * EduParameter.DisasterSpeedCF;
            item.node.xy += item.speedVector * distance;
            if (item.checkDistance == true)
            {
                item.change();
            }
            updateContactWithHuman(dt, item);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill15Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill15Status.Prepare;
        base.startRunSkill();
    }

    public override void dragEnd()
    {
        // Reassigning Prepare re-runs its branch, since the setter has no equality guard.
        if (status == DisasterSkill15Status.Prepare)
        {
            status = DisasterSkill15Status.Prepare;
        }
        base.dragEnd();
    }

    #region private methods

    private void updateContactWithHuman(float dt, DisasterSkill15Object o)
    {
        unitMgr.checkContactByBoxWithDisasterSkill(o.nodeObject.contactBox, disaster);
    }

    private void createNodes()
    {
        float minX = disaster.moveBox.minX;
        float minY = disaster.moveBox.minY;
        float maxX = disaster.moveBox.maxX;
        float maxY = disaster.moveBox.maxY;

        _pointObject = mainData.popDisasterSkill15PointObject();

        // The sign of s chooses which parity of row starts on the minX side.
        float s = FloatConvert.toCCRandomMINUS11(1);
        for (int i = 0; i < _pointObject.ys.Count; i++)
        {
            float x1 = 0;
            float x2 = 0;

            // Example with three rows and s < 0: rows 0 and 2 run from minX to maxX, and row 1
            // from maxX to minX; s >= 0 reverses all three.
            if (s < 0)
            {
                if (i % 2 == 0)
                {
                    x1 = minX;
                    x2 = maxX;
                }
                else
                {
                    x1 = maxX;
                    x2 = minX;
                }
            }
            else
            {
                if (i % 2 == 0)
                {
                    x1 = maxX;
                    x2 = minX;
                }
                else
                {
                    x1 = minX;
                    x2 = maxX;
                }
            }

            // A fraction of 0.5 places the row halfway between minY and maxY.
            float y = minY + (maxY - minY) * _pointObject.ys[i];
            Vector2 p1 = new Vector2(x1, y);
            Vector2 p2 = new Vector2(x2, y);

            var node = DisasterNode.CreateInstance();
            mainNode.worldNode.disasterNode.AddChild(node);
            // Each copy gets its own skeleton graphic for this disaster's id, and its own node
            // object playing the hold loop.
            SkeletonAnimation_Init.getSkeletonAnimationGGraph("disaster" + disasterData.id, 1, node.saGraph);
            node.xy = p1;
            node.saGraph.visible = true;
            node.touchable = false;

            var nodeObject = new DisasterNodeObject();
            nodeObject.startWithNode(node);
            nodeObject.disasterData = disasterData;
            nodeObject.playHoldAni();

            var o = new DisasterSkill15Object();
            o.xy1 = p1;
            o.xy2 = p2;
            o.node = node;
            o.nodeObject = nodeObject;
            // start must run after xy1, xy2 and node are set, since it reads all three.
            o.start();
            _nodes.Add(o);
        }
    }

    #endregion
}
