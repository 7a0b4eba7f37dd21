<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Photo gallery</title></head>
<body>
    <p>
        <a href="<%= Url.Content("~/Albums.aspx") %>">Albums</a>
        <a href="<%= Url.Content("~/Search.aspx") %>">Search</a>
        <% foreach (string genre in AlreRex.PhotoList.genres) { %>
        <a href="<%= Url.Content("~/PhotoList.aspx?genre=" + genre) %>"><%= genre %></a>
        <% } %>
    </p>
    <form action="<%= Url.Action("Hello") %>">Name: <input name="s" /> <button>Hello</button> <output></output></form>
    <form action="<%= Url.Action("DoMaths") %>">JSON: <input name="s" value='{"A":2,"B":3}' /> <button>DoMaths</button> <output></output></form>
    <script>
        document.querySelectorAll("form").forEach(function (form) {
            form.onsubmit = function (e) {
                e.preventDefault();
                fetch(form.action, { method: "POST", body: new URLSearchParams(new FormData(form)) })
                    .then(function (r) { return r.text(); })
                    .then(function (text) { form.querySelector("output").textContent = text; });
            };
        });
    </script>
</body>
</html>
