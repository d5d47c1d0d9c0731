/*
 * Defines the challenge data project as a ChallengeTracker record holding two tables, challenge
 * events and challenges, each keyed by its ID field. At export it checks the table sizes and every
 * challenge's links, and only then calls the base export. A Challenge points at one event and at
 * other challenges, so a challenge can complete through its event or through its subchallenges.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;

namespace classlib
{
    [Project("ChallengeTracker", ".qd", "ChallengeTracker (*.qd)|*.qd")]
    public class ChallengeTracker : RecordQDItem
    {
        TableQDItem ChallengeEvents = new TableQDItem(new ChallengeEvent(), "ID");
        TableQDItem Challenges = new TableQDItem(new Challenge(), "ID");

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // The limits are exclusive: 1024 challenges or 512 events still pass, and 1025 or 513
            // are reported with EventKind.Error.
            if (Challenges.Count > 1024)
            {
                builder.SendExportWarning(this, new QDEventArgs("Too many challenges defined! Tell the programmer in charge of challenges.", this.GetLocation(), QDEventArgs.EventKind.Error));
            }
            if (ChallengeEvents.Count > 512)
            {
                builder.SendExportWarning(this, new QDEventArgs("Too many challenge events defined! Tell the programmer in charge of challenges.", this.GetLocation(), QDEventArgs.EventKind.Error));
            }

            // warn about every challenge that has neither an event nor any subchallenge
            foreach (Challenge challenge in Challenges)
            {
                // A challenge has a target if its Event pointer resolves, or if any
                // RequiredChallenges pointer resolves; the || keeps true once it is set, so a null
                // event with pointers [null, valid] still gives true.
                bool foundTarget = challenge.Event.GetReferencedComponent() != null;

                foreach (PointerQDItem ptr in challenge.RequiredChallenges)
                {
                    foundTarget = foundTarget || ptr.GetReferencedComponent() != null;
                }

                // A challenge with no target is reported only as a Warning, unlike the size limits
                // above.
                if (!foundTarget)
                {
                    builder.SendExportWarning(this, new Quickdata.QDEventArgs("Challenge (" + challenge.ID.GetValue() + ") has no event or subchallenges, will never complete!",
                        this.GetLocation(), Quickdata.QDEventArgs.EventKind.Warning));
                }
            }
            // The base export runs after the checks have sent their messages.
            base.ExportBinaryData(builder, typeReference);
        }
    }

    public class ChallengeEvent : RecordQDItem
    {
        /// <summary>
        /// The event ID is exported as a FourCC, like Challenge.ID.
        /// </summary>
        private StringQDItem ID = new StringQDItem();

        public ChallengeEvent()
        {
            ID.ExportType = StringQDItem.ExportAs.FourCC;
        }
    }

    public class Challenge : RecordQDItem
    {
        public StringQDItem ID = new StringQDItem();
        public StringQDItem DisplayName = new StringQDItem();
        public PointerQDItem Event = new PointerQDItem(typeof(ChallengeEvent));
        public IntQDItem Goal = new IntQDItem();
        public BoolQDItem IsGoalPerMatch = new BoolQDItem();
        public BoolQDItem IsRepeatable = new BoolQDItem();
        /// <summary>
        /// Each element points at another Challenge, and the link check above counts it only when
        /// the pointer resolves.
        /// </summary>
        public VectorQDItem RequiredChallenges = new VectorQDItem(new PointerQDItem(typeof(Challenge)));

        /// <summary>
        /// New challenges default to a goal of 1, a signed 32-bit value, repeatable and not counted
        /// per match.
        /// </summary>
        public Challenge()
        {
            ID.ExportType = StringQDItem.ExportAs.FourCC;
            IsGoalPerMatch.DefaultValueBool = false;
            IsRepeatable.DefaultValueBool = true;
            Goal.DefaultValue = 1;
            Goal.IntegralType = IntQDItem.IntegerType.SignedInt32;
        }
    }
}
