/*
 * Public wrapper over an AcroForm. It exposes the form's fields as a collection and two of the
 * form's flags as properties, and every read and write goes to the wrapped form.
 */
namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

  #endregion
  public sealed class PdfAcroForm
  {
    private AcroForm form;
    private PdfAcroFormFieldCollection fields;
    internal PdfAcroForm(AcroForm form)
    {
      // A null form is replaced with a new AcroForm, so later calls never see null. The field
      // collection is built once here from that form, and Fields always returns this same
      // instance.
      this.form=form ?? new AcroForm();
      this.fields=new PdfAcroFormFieldCollection(this.form.GetFields());
    }

    #region MemberDoc

    #endregion
    public Valrozo.Documents.Pdf.PdfAcroFormFieldCollection Fields
    {
      get
      {
        return this.fields;
      }
    }

    #region MemberDoc

    #endregion
    public bool Flatten
    {
      get
      {
        // Flatten is stored in the form's modified flag, and ReadOnly in its interactive flag.
        return this.form.GetIsModified();
      }

      set
      {
        this.form.SetIsModified(value);
      }
    }

    #region MemberDoc

    #endregion
    public bool ReadOnly
    {
      get
      {
        return this.form.GetIsInteractive();
      }

      set
      {
        this.form.SetIsInteractive(value);
      }
    }
  }
}
