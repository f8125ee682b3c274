<%@ Control Language="c#" Inherits="AssetManagementApplet.LHUsePermitNoDates" %>
