/*
 * Builds a MEL script from a set of attribute-swap rules and runs it on a Maya file through an
 * external converter. Pressing the button on MayaAttributeSwapperFile checks the target file out
 * when source control exists, then Execute asks the pointed-to MayaAttrSwapSet for its script. The
 * set concatenates one loop per MayaAttrSwap over instances of a base file, with one eorAttribute
 * line per MayaAttrSwapAttr in each loop body, and ends with a forced save. The script is written
 * to a temporary .mel file under the EORBRANCH folder, and the converter receives the Maya file
 * and that script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using System.IO;

namespace sharedqdlib
{
    class MayaAttributeSwapperFile : RecordQDItem
    {
        ExecuteButton   RunMel   = new ExecuteButton();
        ObjectReference FileName = new ObjectReference();
        PointerQDItem   pSwapSet = new PointerQDItem( typeof( MayaAttrSwapSet ) );

        public MayaAttributeSwapperFile()
        {
            this.Export           = false;
            this.FileName.Description = "File to perform attribute swap on.";
            this.RunMel.Description   = "Press this button to perform the attribute swap on.";
            this.RunMel.ExecuteButtonPressed += this.RunMel_ExecuteButtonPressed;
            this.pSwapSet.Description = "Pointer to rules which you wish to use to swap attributes";
        }

        /// <summary>
        /// Checkout runs before Execute, so the file is checked out even if building the script
        /// later throws.
        /// </summary>
        void RunMel_ExecuteButtonPressed( object sender, EventArgs e )
        {
            if( Workspace.SourceControlObject != null )
                Workspace.SourceControlObject.Checkout( new string[] { FileName.FullFileName } );

            Execute();
        }

	public void Execute()
	{
            // The pointer must hold a MayaAttrSwapSet; any other type fails this cast with
            // InvalidCastException.
            MayaAttrSwapSet set = (MayaAttrSwapSet)pSwapSet.GetSurrogateData();

            // The whole script is built before anything is written, so an attribute value with no
            // member chosen throws here and leaves the previous temporary script untouched.
            string melcommand = set.WriteMel();

            // Next, need to save this as a file.
            string melFileName = Environment.GetEnvironmentVariable( "EORBRANCH" )+"\\bin\\Maya\\Scripts\\TempMelScript.mel";
            // StreamWriter overwrites this fixed path on each run; if EORBRANCH is unset, the null
            // concatenates as empty and the path starts at the drive root.
            using( StreamWriter o = new StreamWriter( melFileName ) )
            {
                o.Write( melcommand );
            }

            // Spawn the exe..
            string converterFileName = Environment.GetEnvironmentVariable( "EORBRANCH" )+"\\bin\\PerformMELScriptOnMayaFile.exe";
            // If the converter is missing, the script is still written but nothing runs and no
            // error is raised.
            if( File.Exists( converterFileName ) )
            {
                System.Diagnostics.Process converterProcess = new System.Diagnostics.Process();
                converterProcess.StartInfo.FileName  = converterFileName;
                // The Maya file comes first, then the script, each quoted so spaces in the paths
                // survive.
                converterProcess.StartInfo.Arguments = "\""+FileName.FullFileName+"\" \""+melFileName+"\"";

                converterProcess.StartInfo.UseShellExecute = false;
                converterProcess.StartInfo.CreateNoWindow = true;
                // Output is redirected and read to its end, then dropped, so the console output
                // goes nowhere and a full pipe cannot stall the converter.
                converterProcess.StartInfo.RedirectStandardOutput = true;

                converterProcess.Start();
                converterProcess.StandardOutput.ReadToEnd();
                converterProcess.WaitForExit();
                converterProcess.Close();
            }
	}
    }


    // Represents a list of swaps..
    [ProjectAttribute("MayaAttrSwapSet", "Effects", ".qd", "MayaAttrSwapSet (*.qd)|*.qd")]
    class MayaAttrSwapSet : RecordQDItem
    {
        VectorQDItem   Swaps = new VectorQDItem( new MayaAttrSwap() );

        public MayaAttrSwapSet()
        {
            this.Export = false;
        }

        public string WriteMel()
        {
            string ret = "";
            // Rules are emitted in list order, and an empty list yields only the save command.
            foreach( MayaAttrSwap rule in Swaps )
            {
                ret += rule.WriteMel();
            }

            ret += "file -f -save -options \"v=0\" -type \"mayaAscii\";\r\n";

            return ret;
        }
    }

    class MayaAttrSwap : RecordQDItem
    {
        ObjectReference  BaseFileName     = new ObjectReference();
        VectorQDItem     AttributeSwaps   = new VectorQDItem( new MayaAttrSwapAttr() );

        public MayaAttrSwap()
        {
            this.Export = false;
            this.BaseFileName.Description   = "Any instance that derives from this file, will have its attributes swapped";
            this.AttributeSwaps.Description = "List of attributes to change.";
        }

        public string WriteMel()
        {
            string ret = "";
            ret += "// iterate through all the file that are "+BaseFileName.GetValue()+"...\r\n";

            // Variable names are built from the base file's value, so a value of Crate gives
            // $myCrate and $countCrate; that value must be usable inside a MEL identifier.
            string arrayname = "$my"+BaseFileName.GetValue();
            // MEL strings take forward slashes, so Windows separators are swapped before quoting.
            string fullname  = BaseFileName.FullFileName.Replace( '\\', '/');
            ret += "string "+arrayname+"[] = `eorSceneInformation -instanceNamesFromBaseFilename ( \""+fullname + "\" )`;\r\n";

            string itemcountname = "$count"+BaseFileName.GetValue();
            ret +=         "int "+itemcountname+" = size( "+arrayname+" );\r\n";
            ret += "\r\n";
            // The loop binds $name to each instance in turn, and the eorAttribute lines appended
            // below rely on that variable.
            ret += "for ($i = 0; $i < "+itemcountname+"; $i++ )\r\n";
            ret += "{\r\n";
            ret += "\tstring $name = "+arrayname+"[$i];\r\n";
            ret += "\r\n";

            // Change each attribute.
            foreach( MayaAttrSwapAttr swapAttr in AttributeSwaps )
            {
                ret += swapAttr.WriteMel();
            }
            ret += "}\r\n";
            ret += "\r\n";
            return ret;
        }
    }

    class MayaAttrSwapAttr : RecordQDItem
    {
        StringQDItem        AttributeName  = new StringQDItem();
        MayaAttrSwapType    AttributeValue = new MayaAttrSwapType();

        public MayaAttrSwapAttr()
        {
            this.Export = false;
            this.AttributeName.Description = "Name of the attribute you wish to change.";
            this.AttributeValue.Description = "Value of the attribute you wish to set";
        }

        public string WriteMel()
        {
            string valueStr = AttributeValue.GetCommand();

            // Emits one tab-indented line: attribute shader with model a\b gives eorAttribute
            // -name $name -attribute "shader" -model "a/b". It is only valid inside the loop that
            // defines $name.
            return "\teorAttribute -name $name -attribute \""+AttributeName.GetValue()+"\" "+valueStr+";\r\n";
        }
    }

    class MayaAttrSwapType : UnionQDItem
    {
        ModelReferenceQDItem      Model       = new ModelReferenceQDItem();
        QuickdataReferenceQDItem  Quickdata   = new QuickdataReferenceQDItem();

        public MayaAttrSwapType()
        {
        }

        public string GetCommand()
        {
            // The active member is found by comparing the union's surrogate data by reference with
            // each member field.
            if( GetSurrogateData() == Model )
                return "-model \""+Model.FullFileName.Replace( '\\', '/' )+ "\"";

            if( GetSurrogateData() == Quickdata )
                return "-quickData \""+Quickdata.FullFileName.Replace( '\\', '/' )+ "\"";

            throw new Exception( "Maya swap attr not set.\r\n" );
        }
    }
}
