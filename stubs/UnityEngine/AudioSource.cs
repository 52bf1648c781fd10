// Stand-in for the engine's AudioSource in place of the speakers: a sound played is printed.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public bool isPlaying;
        bool paused;

        public void Play()
        {
            isPlaying = true;
            paused = false;
            Console.WriteLine("sound " + name + " " + volume);
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
        }
    }
}
