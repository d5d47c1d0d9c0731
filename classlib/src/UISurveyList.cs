using System;
using System.Collections.Generic;

using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;

/*
 *	UISurveyList
 * 
 *	This file define a custom quickdata object created from scratch... it is
 *	added to the FileTypes dropdown menu in the "Project Creator" window, as 
 *	well as the create new file mode of the "Quickdata Building Block Editor" 
 *	window... where it can be browsed for and edited in much the same way 
 *	standard quickdata objects are worked with.
 *
 */
namespace classlib
{
    /// <summary>
    /// One survey question: a text pointer for the question, a list of answer text pointers, and an
    /// image.
    /// </summary>
    class UISurveyCategoryItem : RecordQDItem
    {
        PointerQDItem	questionText			= new PointerQDItem( typeof(sharedqdlib.GameText) ); 
        VectorQDItem	answerCategoryKeys      = new VectorQDItem(new PointerQDItem( typeof(sharedqdlib.GameText) ));
        TextureReferenceQDItem image = new TextureReferenceQDItem();

        public UISurveyCategoryItem()
        {
            questionText.Description = "String Key for the bug Category";
            // The file browser opens on the shared localization file, so designers pick existing
            // GameText entries rather than typing keys.
            questionText.FilesToBrowse = new string[] { Workspace.RootPath.GetFullPath("data\\contra\\qdata\\localization\\text_common.qd") };

            answerCategoryKeys.Description = "String Key for the bug Category";
            // Browse paths have to be set on the vector's child template, because every new entry
            // is made from that template.
            ((PointerQDItem)answerCategoryKeys.ChildTemplate).FilesToBrowse = new string[] { Workspace.RootPath.GetFullPath("data\\contra\\qdata\\localization\\text_common.qd") };

            image.Description = "Image to be displayed with this question.";
        }

    }

    /// <summary>
    /// The record's root is a list of survey questions, saved with the .qui extension.
    /// </summary>
    [Project("UISurveyList", "Scaleform", ".qui", "UI SurveyList (*.qui)|*.qui", null)]
    class UISurveyListList : RecordQDItem
    {
        VectorQDItem        surveyKeys      = new VectorQDItem(new UISurveyCategoryItem());

        public UISurveyListList()
        {
            surveyKeys.Description = "Survey Items List";
        }
    }
}
