<%@ Page Language="C#" %>
<%@ Register Assembly="Valrozo.Barcodes" Namespace="Valrozo.Barcodes.Web" TagPrefix="vb" %>
<!DOCTYPE html>
<html>
<head><title>Valrozo.Barcodes web control</title></head>
<body>
  <form id="form1" runat="server">
    <vb:BarcodeWebControl ID="Barcode1" runat="server" Code="590123412345" BarcodeType="EAN13" AlternateText="EAN-13" />
  </form>
</body>
</html>
