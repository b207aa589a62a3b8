// Stand-in for the Leap Motion SDK and its device, which no registry serves. The host puts the hands
// in view into Controller.handsInView; frames, the interaction box and the screen work on those.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Leap
{
    public class Vector
    {
        public float x, y, z;

        public Vector(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Listener
    {
        public virtual void OnInit(Controller controller)
        {
        }

        public virtual void OnFrame(Controller controller)
        {
        }
    }

    public class Controller
    {
        /// <summary>The device: the hands now in its view.</summary>
        public static readonly HandList handsInView = new HandList();

        public Frame Frame()
        {
            Frame frame = new Frame();
            frame.Hands.AddRange(handsInView);
            return frame;
        }

        public bool AddListener(Listener listener)
        {
            listener.OnInit(this);
            return true;
        }

        public bool RemoveListener(Listener listener)
        {
            return true;
        }

        public ScreenList LocatedScreens { get { return new ScreenList(); } }
    }

    public class Frame
    {
        public HandList Hands = new HandList();
        public InteractionBox InteractionBox = new InteractionBox();
    }

    public class HandList : List<Hand>
    {
        public Hand Rightmost { get { return this.OrderBy(h => h.PalmPosition.x).LastOrDefault(); } }
    }

    public class Hand
    {
        public bool IsRight;
        public float GrabStrength;
        public Vector PalmPosition = new Vector(0, 0, 0);
        public FingerList Fingers = new FingerList();
    }

    public class Finger
    {
        public enum FingerType { TYPE_THUMB, TYPE_INDEX, TYPE_MIDDLE, TYPE_RING, TYPE_PINKY }

        public FingerType Type;
        public Vector StabilizedTipPosition;
    }

    public class FingerList : List<Finger>
    {
        public FingerList FingerType(Finger.FingerType type)
        {
            FingerList fingers = new FingerList();
            fingers.AddRange(this.Where(f => f.Type == type));
            return fingers;
        }
    }

    /// <summary>The box above the device, in millimetres, where hands are tracked.</summary>
    public class InteractionBox
    {
        public Vector Center = new Vector(0, 200, 0);
        public Vector Size = new Vector(200, 200, 200);

        /// <summary>Maps a point in the box to 0..1 on each axis, clamped.</summary>
        public Vector NormalizePoint(Vector position)
        {
            return new Vector(Normalize(position.x, Center.x, Size.x), Normalize(position.y, Center.y, Size.y), Normalize(position.z, Center.z, Size.z));
        }

        private static float Normalize(float value, float center, float size)
        {
            return Math.Clamp((value - center) / size + 0.5f, 0, 1);
        }
    }

    /// <summary>The display the game runs on, full screen.</summary>
    public class Screen
    {
        public int WidthPixels { get { return UnityEngine.Screen.width; } }
        public int HeightPixels { get { return UnityEngine.Screen.height; } }
    }

    public class ScreenList
    {
        /// <summary>There is one display, so it is the one the finger points at.</summary>
        public Screen ClosestScreenHit(Finger finger)
        {
            return new Screen();
        }
    }
}
