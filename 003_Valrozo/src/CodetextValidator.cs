/*
 * Validation helpers check a barcode codetext and return a ValidationResult that pairs a pass flag
 * with a message. Length is compared to a bound using a comparison chosen by EncodingKind, and
 * characters are tested against a CharClass. Custom checks go to a caller-supplied handler that
 * fills the result by ref. FilterCharacters strips disallowed characters instead of rejecting the
 * text. ValidationResult is mutable so that the handler and ValidateWithCallback can both change
 * it. The designer hides some properties from the property grid for BarcodeWinControl and exposes
 * a verb collection that it creates empty in Initialize.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Valrozo.Barcodes.WindowsForms;
using System.ComponentModel.Design;

//------------------------------------------------------------------------------
// Class to secure barcode properties.
//------------------------------------------------------------------------------

internal class CodetextValidator
{
    //--------------------------------------------------------------------------
    // Checks the codetext length.
    //--------------------------------------------------------------------------

    internal static ValidationResult ValidateLength(string codetext, int length, EncodingKind kind)
    {
        // A null codetext skips the switch and leaves isAccepted false, so null always fails the
        // length check.
        bool isAccepted = false;
        string message = "";
        if (codetext != null)
        {
            // The kind picks the comparison. For example, with length 5 and codetext "1234", kinds
            // a and b accept (4 < 5, 4 <= 5), while c, d and e reject.
            switch (kind)
            {
                case EncodingKind.a:
                    isAccepted = codetext.Length < length;
                    break;
                case EncodingKind.b:
                    isAccepted = codetext.Length <= length;
                    break;
                // Kind c and any kind not listed here require the exact length.
                case EncodingKind.c:
                default:
                    isAccepted = codetext.Length == length;
                    break;
                case EncodingKind.d:
                    isAccepted = codetext.Length > length;
                    break;
                case EncodingKind.e:
                    isAccepted = codetext.Length >= length;
                    break;
            }
        }

        // A passing result carries an empty message.
        message = (isAccepted) ? "" : "Codetext length invalid.";

        return new ValidationResult(isAccepted, message);
    }

    //--------------------------------------------------------------------------
    // Ensures that only valid chars exist in the given codetext.
    //--------------------------------------------------------------------------

    internal static ValidationResult ValidateCharacters(string codetext, CharClass charClass)
    {
        // This starts true only so the loop can overwrite it for each character. The else branch
        // sets it false for null or empty input.
        bool isValid = true;
        if (!string.IsNullOrEmpty(codetext))
        {
            for (int i = 0; i < codetext.Length;i++ )
            {
                // Class a and any unlisted class use char.IsNumber, which also accepts Unicode
                // numeric characters outside 0-9, such as superscript digits.
                switch (charClass)
                {
                    case CharClass.a:
                    default:
                        isValid = char.IsNumber(codetext, i);
                        break;
                    case CharClass.b:
                        isValid = char.IsLetter(codetext, i);
                        break;
                    case CharClass.c:
                        isValid = char.IsLetterOrDigit(codetext, i);
                        break;
                }

                // Stopping at the first bad character keeps isValid false. Without the break, a
                // later valid character would overwrite it and "12x3" would pass.
                if (!isValid)
                {
                    break;
                }
            }
        }
        else
        {
            // Null or empty codetext fails here, whereas FilterCharacters returns an empty string
            // for an empty input.
            isValid = false;
        }

        string message = (isValid) ? "" : "Codetext contains invalid character.";
        return new ValidationResult(isValid, message);
    }

    //--------------------------------------------------------------------------
    // Validate the codetext of the barcode.
    //--------------------------------------------------------------------------

    internal static ValidationResult ValidateWithCallback(string codetext, ParseHandler handler)
    {
        // The result starts as valid with an empty message, so the handler must set it false to
        // reject the text.
        ValidationResult result = new ValidationResult(true, "");
        // The result is passed by ref, so the handler may either mutate it or replace it with a
        // new object.
        handler(codetext, ref result);
        if (!result.GetIsValid())
        {
            // The handler's message is wrapped, so "too long" becomes "Invalid codetext[too
            // long].".
            result.SetMessage(string.Format("Invalid codetext[{0}].", result.GetMessage()));
        }

        return result;
    }

    //--------------------------------------------------------------------------
    // Filter invalid chars from the given codetext.
    //--------------------------------------------------------------------------

    internal static string FilterCharacters(string codetext, CharClass charClass)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // A null codetext makes send.Length throw a NullReferenceException.
        string send = codetext;
        int i = 0;
        while (i < send.Length)
        {
            char acceptChar = send[i];
            switch (charClass)
            {
                case CharClass.a:
                    if (char.IsNumber(acceptChar))
                    {
                        sb.Append(acceptChar);
                    }
                    break;
                // Classes b and c test plain ASCII letter ranges, unlike char.IsLetter in
                // ValidateCharacters. For example, "é" passes ValidateCharacters with class b but
                // is removed here.
                case CharClass.b:
                    if ((acceptChar >= 'A' && acceptChar <= 'Z') || (acceptChar >= 'a' && acceptChar <= 'z'))
                    {
                        sb.Append(acceptChar);
                    }
                    break;
                case CharClass.c:
                    if ((acceptChar >= 'A' && acceptChar <= 'Z') || (acceptChar >= 'a' && acceptChar <= 'z') || char.IsNumber(acceptChar))
                    {
                        sb.Append(acceptChar);
                    }
                    break;
                // Class d keeps characters with codes up to 127, and class e keeps those up to
                // 255. Both compare the UTF-16 code unit.
                case CharClass.d:
                    if (acceptChar <= 127)
                    {
                        sb.Append(acceptChar);
                    }
                    break;
                case CharClass.e:
                    if (acceptChar <= 255)
                    {
                        sb.Append(acceptChar);
                    }
                    break;
                // Any unlisted class copies every character unchanged.
                default:
                    sb.Append(acceptChar);
                    break;
            }

            i++;
        }

        return sb.ToString();
    }
}

//------------------------------------------------------------------------------
// Class for a verbose codetext validating.
//------------------------------------------------------------------------------

internal class ValidationResult
{
    /// <summary>
    /// These defaults are always overwritten by the only constructor.
    /// </summary>
    private Boolean isValid = false;   // the result
    private String message = "";       // result description

    //--------------------------------------------------------------------------
    // Constructor.
    //--------------------------------------------------------------------------

    internal ValidationResult(bool isValid, String message)
    {
        this.isValid = isValid;
        this.message = message;
    }

    //--------------------------------------------------------------------------
    // Get the success state.
    //--------------------------------------------------------------------------

    internal bool GetIsValid()
    {
        return isValid;
    }

    //--------------------------------------------------------------------------
    // Set the result.
    //--------------------------------------------------------------------------

    internal void SetIsValid(bool value)
    {
        isValid = value;
    }

    //--------------------------------------------------------------------------
    // Get the result description.
    //--------------------------------------------------------------------------

    internal string GetMessage()
    {
        return message;
    }

    //--------------------------------------------------------------------------
    // Set the result description.
    //--------------------------------------------------------------------------

    internal void SetMessage(string value)
    {
        message = value;
    }
}

//------------------------------------------------------------------------------
// Designer for the barcode windows control.
//------------------------------------------------------------------------------

internal class BarcodeWinControlDesigner : System.Windows.Forms.Design.ControlDesigner
{
    //--------------------------------------------------------------------------
    // Variables.
    //--------------------------------------------------------------------------
    
    private BarcodeWinControl barcodeControl;         // the barcode control
    /// <summary>
    /// This is null until Initialize runs.
    /// </summary>
    private DesignerVerbCollection verbs;             // collection of context menu  items
    
    //--------------------------------------------------------------------------
    // Constructor.
    //--------------------------------------------------------------------------

    public BarcodeWinControlDesigner()
    {

    }

    //--------------------------------------------------------------------------
    // Override PostFilterProperties for modyfing behavior of the appear in
    // the proper grid.
    //--------------------------------------------------------------------------

    protected override void PostFilterProperties(System.Collections.IDictionary properties)
    {
        // The base filter runs first so that its entries exist before these removals. Removing a
        // key that is absent leaves the dictionary unchanged.
        base.PostFilterProperties(properties);
        properties.Remove("Text");
        properties.Remove("Font");
        properties.Remove("Dock");
        properties.Remove("RightToLeft");
        properties.Remove("BackgroundImage");
        properties.Remove("Dock");

    }

    //--------------------------------------------------------------------------
    // Initialize the designer.
    //--------------------------------------------------------------------------

    public override void Initialize(System.ComponentModel.IComponent component)
    {
        base.Initialize(component);
        // The cast throws an InvalidCastException if the designer is attached to anything other
        // than a BarcodeWinControl.
        this.barcodeControl = (BarcodeWinControl)base.Control;
        // The collection is created empty, so the designer offers no context menu verbs of its
        // own.
        this.verbs = new System.ComponentModel.Design.DesignerVerbCollection();
    }

    //--------------------------------------------------------------------------
    // Property for the context menu.
    //--------------------------------------------------------------------------

    public override System.ComponentModel.Design.DesignerVerbCollection Verbs
    {
        get
        {
            // This returns null if it is read before Initialize.
            return this.verbs;
        }
    }

}
