/*
 * Builds a UI object in code, gives it a size switcher and a colour switcher, and prints what
 * switching does. Each switcher keeps its own states and its own current state, so the two can be
 * applied in any mix. The program saves two pairs of states, then applies three pairs; the last
 * pair mixes a size and a colour that were never saved together.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ZenroVex.Example
{
    /// <summary>
    /// Does the engine's part: makes a UI object, adds switchers, saves two states with other
    /// settings on the components and switches between them.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            GameObject button = new GameObject("Button", typeof(RectTransform));
            RectTransformSwitcher rectSwitcher = button.AddComponent<RectTransformSwitcher>();
            ImageSwitcher imageSwitcher = button.AddComponent<ImageSwitcher>();
            RectTransform rect = button.GetComponent<RectTransform>();
            // Image is not added here, so this lookup relies on AddComponent having brought it in
            // with ImageSwitcher.
            Image image = button.GetComponent<Image>();

            string small = rectSwitcher.NewState("Small");
            string large = rectSwitcher.NewState("Large");
            string grey = imageSwitcher.NewState("Grey");
            string red = imageSwitcher.NewState("Red");

            // SaveState writes into whichever state is current, so both switchers must switch to
            // their target state before the live size and colour are set and captured.
            void Save(string rectState, string imageState, Vector2 size, Color colour)
            {
                rectSwitcher.SwitchState(rectState);
                imageSwitcher.SwitchState(imageState);
                rect.sizeDelta = size;
                image.color = colour;
                rectSwitcher.SaveState();
                imageSwitcher.SaveState();
            }

            void Switch(string rectState, string imageState, string label)
            {
                rectSwitcher.SwitchState(rectState);
                imageSwitcher.SwitchState(imageState);
                Console.WriteLine($"{label}: size {rect.sizeDelta.x} x {rect.sizeDelta.y}, colour ({image.color.r}, {image.color.g}, {image.color.b}, {image.color.a})");
            }

            Save(small, grey, new Vector2(120, 30), new Color(0.5f, 0.5f, 0.5f, 1));
            Save(large, red, new Vector2(300, 80), new Color(1, 0, 0, 1));
            Switch(small, grey, "Small + Grey");
            Switch(large, red, "Large + Red");
            // Each switcher applies only its own state, so this prints 300 x 80 with colour (0.5,
            // 0.5, 0.5, 1).
            Switch(large, grey, "Large + Grey");
        }
    }
}
