<%@ Control Language="c#" %>
