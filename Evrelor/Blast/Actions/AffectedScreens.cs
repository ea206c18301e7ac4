/*
 * Describes which screens an action changes, as a test on an AffectedScreen together with the
 * single level involved, if there is one. It comes in four forms: an empty list, one screen, a
 * fixed list and a predicate, and Combine joins any two into a predicate list that asks both on
 * each test. LevelView calls Contains for each loaded screen view to pick the ones to redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// The screens an action changes, so that views redraw only those.
    /// </summary>
    public abstract class AffectedScreens
    {
        /// <summary>
        /// The one level whose screens are affected, or Unspecified when there is none or more.
        /// </summary>
        public abstract LevelIndex AffectedLevel { get; }

        public abstract bool Contains(AffectedScreen screen);

        /// <summary>
        /// The screens of both lists.
        /// </summary>
        public static AffectedScreens Combine(AffectedScreens a, AffectedScreens b)
        {
            // The level survives only when both sides agree, so two lists on two different levels,
            // or one side Unspecified and the other a level, combine to Unspecified.
            LevelIndex level = a.AffectedLevel == b.AffectedLevel ? a.AffectedLevel : LevelIndex.Unspecified;
            // The lambda keeps a and b and asks them at each test, so a screen counts if either
            // contains it; b is asked only when a says no.
            return new PredicateScreenList(level, s => a.Contains(s) || b.Contains(s));
        }
    }

    public class EmptyScreenList : AffectedScreens
    {
        /// <summary>
        /// Shared single instance; the private constructor keeps any other instance from being
        /// made.
        /// </summary>
        public static readonly EmptyScreenList Instance = new EmptyScreenList();

        EmptyScreenList()
        {
        }

        public override LevelIndex AffectedLevel
        {
            get { return LevelIndex.Unspecified; }
        }

        public override bool Contains(AffectedScreen screen)
        {
            return false;
        }
    }

    public class SingleScreenList : AffectedScreens
    {
        AffectedScreen screen;

        public SingleScreenList(LevelIndex level, CellIndex cellLocation)
        {
            screen = new AffectedScreen(level, cellLocation);
        }

        public override LevelIndex AffectedLevel
        {
            get { return screen.Level; }
        }

        public override bool Contains(AffectedScreen screen)
        {
            // Matches only the one screen built in the constructor, by the equality AffectedScreen
            // defines.
            return screen == this.screen;
        }
    }

    public class MultiScreenList : AffectedScreens
    {
        List<AffectedScreen> screens = new List<AffectedScreen>();

        /// <summary>
        /// Screens of one level, each given by its column and row.
        /// </summary>
        public MultiScreenList(LevelIndex level, params Point[] cellLocations)
        {
            // Each Point is a screen's column and row, and all of them become screens of the one
            // level passed in.
            foreach (Point p in cellLocations)
                screens.Add(new AffectedScreen(level, new CellIndex(p.X, p.Y)));
        }

        public MultiScreenList(params AffectedScreen[] screens)
        {
            this.screens.AddRange(screens);
        }

        public override LevelIndex AffectedLevel
        {
            get
            {
                // Unspecified when the list is empty or any screen's level differs from the first
                // one; screens that all share one level give that level.
                if (screens.Count == 0 || screens.Exists(s => s.Level != screens[0].Level))
                    return LevelIndex.Unspecified;
                return screens[0].Level;
            }
        }

        public override bool Contains(AffectedScreen screen)
        {
            return screens.Contains(screen);
        }
    }

    /// <summary>
    /// Screens picked by a predicate, asked each time a screen is tested.
    /// </summary>
    public class PredicateScreenList : AffectedScreens
    {
        LevelIndex level;
        Predicate<AffectedScreen> predicate;

        public PredicateScreenList(Predicate<AffectedScreen> predicate)
            : this(LevelIndex.Unspecified, predicate)
        {
        }

        public PredicateScreenList(LevelIndex level, Predicate<AffectedScreen> predicate)
        {
            this.level = level;
            this.predicate = predicate;
        }

        public override LevelIndex AffectedLevel
        {
            get { return level; }
        }

        public override bool Contains(AffectedScreen screen)
        {
            // The predicate runs on every test, so it answers from whatever it reads at that
            // moment.
            return predicate(screen);
        }
    }
}
