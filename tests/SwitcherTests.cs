/*
 * Checks, with xUnit and the engine classes, that each switcher brings back the settings saved in
 * its states. Most facts hand AssertSwitches a setter that writes settings numbered 1 or 2 and a
 * reader that packs them into a tuple, whose value equality then compares whole sets of settings
 * at once. The remaining facts trace single cases. A state never saved leaves the component
 * untouched, and a copy applies its source's data. Padding edited in place does not leak into
 * saved states.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ZenroVex.Tests
{
    public class SwitcherTests
    {
        /// <summary>
        /// State 1 is WidthControlsHeight with ratio 0.5 and state 2 is HeightControlsWidth with
        /// ratio 1, since i is cast straight to the enum.
        /// </summary>
        [Fact]
        public void AspectRatioFitterSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<AspectRatioFitterSwitcher, AspectRatioFitter>(
                (fitter, i) => { fitter.aspectMode = (AspectRatioFitter.AspectMode)i; fitter.aspectRatio = i * 0.5f; },
                fitter => (fitter.aspectMode, fitter.aspectRatio));

        /// <summary>
        /// State 1 is 800 by 600 with match 0.25; state 2 is 1600 by 1200 with match 0.5.
        /// </summary>
        [Fact]
        public void CanvasScalerSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<CanvasScalerSwitcher, CanvasScaler>(
                (scaler, i) => { scaler.referenceResolution = new Vector2(i * 800, i * 600); scaler.matchWidthOrHeight = i * 0.25f; },
                scaler => (scaler.referenceResolution, scaler.matchWidthOrHeight));

        /// <summary>
        /// The vertical fit counts down as the horizontal one counts up. State 1 is therefore
        /// MinSize on both axes, and state 2 is PreferredSize across with Unconstrained down.
        /// </summary>
        [Fact]
        public void ContentSizeFitterSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<ContentSizeFitterSwitcher, ContentSizeFitter>(
                (fitter, i) => { fitter.horizontalFit = (ContentSizeFitter.FitMode)i; fitter.verticalFit = (ContentSizeFitter.FitMode)(2 - i); },
                fitter => (fitter.horizontalFit, fitter.verticalFit));

        /// <summary>
        /// startAxis takes i - 1 because Axis has only two members, giving Horizontal in state 1
        /// and Vertical in state 2.
        /// </summary>
        [Fact]
        public void GridLayoutGroupSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<GridLayoutGroupSwitcher, GridLayoutGroup>(
                (grid, i) =>
                {
                    // Padding is read back as its four ints, not as the RectOffset object. That
                    // class has no value equality, and comparing the object itself would pass
                    // whenever a state handed back the same instance, whatever its fields held.
                    grid.padding = new RectOffset { left = i, right = i + 1, top = i + 2, bottom = i + 3 };
                    grid.cellSize = new Vector2(i * 10, i * 20);
                    grid.spacing = new Vector2(i, i * 2);
                    grid.startCorner = (GridLayoutGroup.Corner)i;
                    grid.startAxis = (GridLayoutGroup.Axis)(i - 1);
                    grid.childAlignment = (TextAnchor)i;
                    grid.constraint = (GridLayoutGroup.Constraint)i;
                    grid.constraintCount = i + 2;
                },
                grid => (grid.padding.left, grid.padding.right, grid.padding.top, grid.padding.bottom, grid.cellSize, grid.spacing,
                         (grid.startCorner, grid.startAxis, grid.childAlignment, grid.constraint, grid.constraintCount)));

        /// <summary>
        /// Each flag is true in exactly one of the two states, so any flag left unrestored makes
        /// one of the equality checks fail.
        /// </summary>
        [Fact]
        public void HorizontalLayoutGroupSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<HorizontalLayoutGroupSwitcher, HorizontalLayoutGroup>(
                (group, i) =>
                {
                    group.padding = new RectOffset { left = i, right = i + 1, top = i + 2, bottom = i + 3 };
                    group.spacing = i * 5;
                    group.childAlignment = (TextAnchor)i;
                    group.childControlWidth = i == 1;
                    group.childControlHeight = i == 2;
                    group.childForceExpandWidth = i == 1;
                    group.childForceExpandHeight = i == 2;
                },
                group => (group.padding.left, group.padding.right, group.padding.top, group.padding.bottom, group.spacing, group.childAlignment,
                          (group.childControlWidth, group.childControlHeight, group.childForceExpandWidth, group.childForceExpandHeight)));

        /// <summary>
        /// Index 0 of each array is never used, since i is only 1 or 2. Sprite and Material have no
        /// value equality, so each state must give back the very instances that were set.
        /// </summary>
        [Fact]
        public void ImageSwitcherSwitchesBetweenSavedStates()
        {
            Sprite[] sprites = { null, new Sprite(), new Sprite() };
            Material[] materials = { null, new Material(), new Material() };
            AssertSwitches<ImageSwitcher, Image>(
                (image, i) =>
                {
                    image.sprite = sprites[i];
                    image.color = new Color(i * 0.25f, 0, 1, 1);
                    image.material = materials[i];
                    image.raycastTarget = i == 1;
                },
                image => (image.sprite, image.color, image.material, image.raycastTarget));
        }

        /// <summary>
        /// Each size is a different multiple of i, so within a state no two fields share a value,
        /// and a switcher that mixed up two fields would be caught.
        /// </summary>
        [Fact]
        public void LayoutElementSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<LayoutElementSwitcher, LayoutElement>(
                (element, i) =>
                {
                    element.ignoreLayout = i == 1;
                    element.minWidth = i;
                    element.minHeight = i * 2;
                    element.preferredWidth = i * 3;
                    element.preferredHeight = i * 4;
                    element.flexibleWidth = i * 5;
                    element.flexibleHeight = i * 6;
                },
                element => (element.ignoreLayout, element.minWidth, element.minHeight, element.preferredWidth, element.preferredHeight,
                            element.flexibleWidth, element.flexibleHeight));

        /// <summary>
        /// The same SetRect and ReadRect also serve the parent switcher fact below.
        /// </summary>
        [Fact]
        public void RectTransformSwitcherSwitchesBetweenSavedStates() =>
            AssertSwitches<RectTransformSwitcher, RectTransform>(SetRect, ReadRect);

        /// <summary>
        /// parents[0] is never used. The parent is compared by reference together with all the rect
        /// settings, so this switcher must restore both.
        /// </summary>
        [Fact]
        public void RectTransformParentSwitcherSwitchesBetweenSavedStates()
        {
            Transform[] parents = { null, new GameObject("P1").transform, new GameObject("P2").transform };
            AssertSwitches<RectTransformParentSwitcher, RectTransform>(
                (rect, i) => { rect.SetParent(parents[i]); SetRect(rect, i); },
                rect => (rect.parent, ReadRect(rect)));
        }

        [Fact]
        public void NeverSavedStateLeavesComponentAsItIs()
        {
            GameObject ui = new GameObject("UI", typeof(RectTransform));
            LayoutElementSwitcher switcher = ui.AddComponent<LayoutElementSwitcher>();
            LayoutElement element = ui.GetComponent<LayoutElement>();
            // Saved will hold minWidth 40, and the live value is then moved to 70 without saving.
            // Every later switch must leave 70 in place, because no state applied afterwards holds
            // written data.
            string saved = switcher.NewState("Saved");
            string unsaved = switcher.NewState("Unsaved");
            string copied = switcher.NewState("Copied");
            switcher.SwitchState(saved);
            element.minWidth = 40;
            switcher.SaveState();
            element.minWidth = 70;

            // Unsaved was never written, so nothing is reset and the 70 stays.
            switcher.SwitchState(unsaved);
            Assert.Equal(70, element.minWidth);

            // A copy of a never-saved state is never-saved too, even over a saved target.
            switcher.CopyState(unsaved, saved);
            // Saved held 40 before the copy, so getting 70 here shows the copy replaced both its
            // data and its written flag.
            switcher.SwitchState(saved);
            Assert.Equal(70, element.minWidth);
            // Copied was never written at all and also leaves 70.
            switcher.SwitchState(copied);
            Assert.Equal(70, element.minWidth);
        }

        [Fact]
        public void CopiedStateAppliesSourceSettings()
        {
            GameObject ui = new GameObject("UI", typeof(RectTransform));
            CanvasScalerSwitcher switcher = ui.AddComponent<CanvasScalerSwitcher>();
            CanvasScaler scaler = ui.GetComponent<CanvasScaler>();
            string source = switcher.NewState("Source");
            string target = switcher.NewState("Target");
            switcher.SwitchState(source);
            scaler.matchWidthOrHeight = 0.75f;
            switcher.SaveState();
            switcher.SwitchState(target);
            scaler.matchWidthOrHeight = 0.25f;
            switcher.SaveState();

            // Before the copy, target holds 0.25 and so does the live value; after it, switching
            // to target must set the source's 0.75.
            switcher.CopyState(source, target);
            switcher.SwitchState(target);

            Assert.Equal(0.75f, scaler.matchWidthOrHeight);
        }

        [Fact]
        public void RectTransformParentSwitcherCopyTakesSourceParent()
        {
            GameObject ui = new GameObject("UI", typeof(RectTransform));
            RectTransformParentSwitcher switcher = ui.AddComponent<RectTransformParentSwitcher>();
            Transform firstParent = new GameObject("P1").transform;
            Transform secondParent = new GameObject("P2").transform;
            string source = switcher.NewState("Source");
            string target = switcher.NewState("Target");
            switcher.SwitchState(source);
            ui.transform.SetParent(firstParent);
            switcher.SaveState();
            switcher.SwitchState(target);
            ui.transform.SetParent(secondParent);
            switcher.SaveState();

            // Target was saved with the second parent, so the first parent comes back only if the
            // copy carries the source's parent reference.
            switcher.CopyState(source, target);
            switcher.SwitchState(target);

            Assert.Same(firstParent, ui.transform.parent);
        }

        [Fact]
        public void EditingLivePaddingLeavesSavedStatesAsTheyAre()
        {
            // Both layout groups hold their padding as a RectOffset object, so each is checked for
            // states keeping their own values rather than sharing the live instance.
            AssertPaddingKept<GridLayoutGroupSwitcher, GridLayoutGroup>(grid => grid.padding);
            AssertPaddingKept<HorizontalLayoutGroupSwitcher, HorizontalLayoutGroup>(group => group.padding);
        }

        /// <summary>
        /// Saves two states with settings 1 and 2 on the component, then checks that switching to
        /// each gives its settings back.
        /// </summary>
        private static void AssertSwitches<TSwitcher, TComponent>(Action<TComponent, int> set, Func<TComponent, object> read)
            where TSwitcher : Switcher
        {
            // typeof(RectTransform) makes the transform a RectTransform, so
            // GetComponent<RectTransform> finds one in the rect facts.
            GameObject ui = new GameObject("UI", typeof(RectTransform));
            TSwitcher switcher = ui.AddComponent<TSwitcher>();
            // Nothing here adds TComponent, so this lookup relies on AddComponent having brought
            // it in with the switcher. A null here would fail inside set.
            TComponent component = ui.GetComponent<TComponent>();
            string first = switcher.NewState("First");
            string second = switcher.NewState("Second");
            switcher.SwitchState(first);
            set(component, 1);
            switcher.SaveState();
            // Settings are read right after each save, so they record what was live when that
            // state was written.
            object firstSettings = read(component);
            switcher.SwitchState(second);
            set(component, 2);
            switcher.SaveState();
            object secondSettings = read(component);
            // Guards the test itself: if the setter gave equal settings for 1 and 2, the checks
            // below would pass without any switch taking effect.
            Assert.NotEqual(firstSettings, secondSettings);

            // Second was applied last, so switching back to first shows that the switcher restores
            // a state rather than leaving the live values as they are.
            switcher.SwitchState(first);
            Assert.Equal(firstSettings, read(component));
            switcher.SwitchState(second);
            Assert.Equal(secondSettings, read(component));
        }

        /// <summary>
        /// Saves a padding in one state and copies it to another, then edits the live padding in
        /// place; neither state may change without a save.
        /// </summary>
        private static void AssertPaddingKept<TSwitcher, TComponent>(Func<TComponent, RectOffset> padding)
            where TSwitcher : Switcher
        {
            GameObject ui = new GameObject("UI", typeof(RectTransform));
            TSwitcher switcher = ui.AddComponent<TSwitcher>();
            TComponent component = ui.GetComponent<TComponent>();
            string source = switcher.NewState("Source");
            string target = switcher.NewState("Target");
            switcher.SwitchState(source);
            // The field is edited in place rather than a new RectOffset being assigned, because
            // in-place edits are what would reach a state holding the same instance.
            padding(component).left = 5;
            switcher.SaveState();
            switcher.CopyState(source, target);
            switcher.SwitchState(target);
            // No save follows this edit, so both states must still give 5. That holds only if no
            // state shares the live RectOffset, whether through Write, Use or the copy.
            padding(component).left = 9;

            switcher.SwitchState(source);
            Assert.Equal(5, padding(component).left);
            switcher.SwitchState(target);
            Assert.Equal(5, padding(component).left);
        }

        /// <summary>
        /// For i = 1 this gives position (1, 2, 3), anchors (0.1, 0) to (1, 0.2), pivot (0.3, 1), a
        /// 45 degree turn about z, scale (1, 1, 1) and size 100 by 50. For i = 2, every part scaled
        /// by i doubles.
        /// </summary>
        private static void SetRect(RectTransform rect, int i)
        {
            rect.anchoredPosition3D = new Vector3(i, i * 2, i * 3);
            rect.anchorMin = new Vector2(i * 0.1f, 0);
            rect.anchorMax = new Vector2(1, i * 0.2f);
            rect.pivot = new Vector2(i * 0.3f, 1);
            rect.localRotation = Quaternion.Euler(new Vector3(0, 0, i * 45));
            rect.localScale = new Vector3(i, i, 1);
            rect.sizeDelta = new Vector2(i * 100, i * 50);
        }

        /// <summary>
        /// The rotation is compared by its eulerAngles. anchoredPosition3D also covers
        /// anchoredPosition, whose x and y it holds.
        /// </summary>
        private static object ReadRect(RectTransform rect) =>
            (rect.anchoredPosition3D, rect.anchorMin, rect.anchorMax, rect.pivot, rect.localRotation.eulerAngles, rect.localScale, rect.sizeDelta);
    }
}
