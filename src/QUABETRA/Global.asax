<%@ Application Inherits="QUABETRA.MvcApplication" %>
