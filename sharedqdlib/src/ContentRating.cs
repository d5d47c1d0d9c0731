/*
 * Declares a content-rating file type that stores one rating per regional rating board, each
 * chosen from its own enumeration file, plus console title IDs for six regions as free strings.
 * The constructor gives every rating the same UNRATED default and a description naming the board's
 * region. It also gives each title ID a description with a sample format.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    /// <summary>
    /// Registers the record in the General category with the .qcr extension; the last argument is a
    /// Windows file-dialog filter in description|pattern form.
    /// </summary>
    [ProjectAttribute("Content Rating Info", "General", ".qcr", "Content Ratings (*.qcr)|*.qcr")]
    public class ContentRating : RecordQDItem
    {
        /// <summary>
        /// Each path is relative and uses backslashes, and the boolean is false for all nine
        /// ratings, unlike the true passed in ActionsInfo.
        /// </summary>
        EnumFromFileQDItem ESRB = new EnumFromFileQDItem(@"data\gamebase\enumerations\ESRBContentRating.enum", false);
        EnumFromFileQDItem PEGI = new EnumFromFileQDItem(@"data\gamebase\enumerations\PEGIContentRating.enum", false);
        EnumFromFileQDItem PEGIPT = new EnumFromFileQDItem(@"data\gamebase\enumerations\PEGIPTContentRating.enum", false);
        EnumFromFileQDItem CERO = new EnumFromFileQDItem(@"data\gamebase\enumerations\CEROContentRating.enum", false);
        EnumFromFileQDItem USK = new EnumFromFileQDItem(@"data\gamebase\enumerations\USKContentRating.enum", false);
        EnumFromFileQDItem OFLCAU = new EnumFromFileQDItem(@"data\gamebase\enumerations\OFLCAUContentRating.enum", false);
        EnumFromFileQDItem OFLCNZ = new EnumFromFileQDItem(@"data\gamebase\enumerations\OFLCNZContentRating.enum", false);
        EnumFromFileQDItem GRB = new EnumFromFileQDItem(@"data\gamebase\enumerations\GRBContentRating.enum", false);
        EnumFromFileQDItem FPB = new EnumFromFileQDItem(@"data\gamebase\enumerations\FPBContentRating.enum", false);

        /// <summary>
        /// Title IDs get no default and no export type, so they stay at StringQDItem's own
        /// settings, unlike the hashed strings in ButtonCommand.
        /// </summary>
        StringQDItem SCEATitleID = new StringQDItem();
        StringQDItem SCEETitleID = new StringQDItem();
        StringQDItem SCEJTitleID = new StringQDItem();
        StringQDItem SCEKTitleID = new StringQDItem();
        StringQDItem SCEHTitleID = new StringQDItem();
        StringQDItem SCHTitleID = new StringQDItem();

        /// <summary>
        /// The default is the same string, UNRATED, for all nine boards, given by name rather than
        /// read from the enumeration files.
        /// </summary>
        public ContentRating()
        {
            // Set default values.
            ESRB.DefaultValue = "UNRATED";
            ESRB.Description = "Set the ESRB (US) rating for this title.";

            PEGI.DefaultValue = "UNRATED";
            PEGI.Description = "Set the PEGI (EU) rating for this title.";

            PEGIPT.DefaultValue = "UNRATED";
            PEGIPT.Description = "Set the PEGI-PT (Portugal) rating for this title.";

            CERO.DefaultValue = "UNRATED";
            CERO.Description = "Set the CERO (JP) rating for this title.";

            USK.DefaultValue = "UNRATED";
            USK.Description = "Set the USK (DE) rating for this title.";

            OFLCAU.DefaultValue = "UNRATED";
            OFLCAU.Description = "Set the OFLC (Australia) rating for this title.";

            OFLCNZ.DefaultValue = "UNRATED";
            OFLCNZ.Description = "Set the OFLC (New Zealand) rating for this title.";

            GRB.DefaultValue = "UNRATED";
            GRB.Description = "Set the GRB (Korea) rating for this title.";

            FPB.DefaultValue = "UNRATED";
            FPB.Description = "Set the FPB (South Africa) rating for this title.";

            SCEATitleID.Description = "Set the SCEA (US/CN/MX) Title ID (e.g. BLUS-12345).";
            SCEETitleID.Description = "Set the SCEE (EU/Oceania/Russia) Title ID (e.g. BLES-12345).";
            SCEJTitleID.Description = "Set the SCEJ (JP) Title ID (e.g. BLJS-12345).";
            SCEKTitleID.Description = "Set the SCEK (KR) Title ID (e.g. BLKS-12345).";
            SCEHTitleID.Description = "Set the SCEH (Southeast Asia/Taiwan/Hong Kong) Title ID (e.g. BLAS-12345).";
            SCHTitleID.Description = "Set the SCH (China) Title ID (e.g. BLCS-12345).";
        }
    }




}
