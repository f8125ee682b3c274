<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
