// SPM.Web page scripts. A form or a link with data-target="id" loads its answer into that element (search results,
// dialogs, refreshed lists) instead of leaving the page. A select with data-options="url" fills the select named by
// data-fill with the JSON list (Text/Value) that url + its value returns; with data-show="id" and data-field="NAME"
// it shows that field of the first JSON row in the element instead.
(function () {
    var ajax = { 'X-Requested-With': 'XMLHttpRequest' };
    function load(url, init, target) {
        init.credentials = 'same-origin';
        init.headers = ajax;
        fetch(url, init).then(function (r) { return r.text(); }).then(function (html) {
            document.getElementById(target).innerHTML = html;
        });
    }
    document.addEventListener('submit', function (e) {
        var form = e.target, target = form.getAttribute('data-target');
        if (!target) return;
        e.preventDefault();
        var data = new FormData(form), url = form.getAttribute('action') || location.pathname;
        if ((form.getAttribute('method') || 'get').toLowerCase() === 'get') {
            load(url + (url.indexOf('?') < 0 ? '?' : '&') + new URLSearchParams(data), { method: 'GET' }, target);
        } else {
            load(url, { method: 'POST', body: data }, target);
        }
    });
    document.addEventListener('click', function (e) {
        var a = e.target.closest && e.target.closest('a[data-target]');
        if (!a) return;
        e.preventDefault();
        load(a.getAttribute('href'), { method: 'GET' }, a.getAttribute('data-target'));
    });
    document.addEventListener('change', function (e) {
        var s = e.target, url = s.getAttribute && s.getAttribute('data-options');
        if (!url) return;
        fetch(url + encodeURIComponent(s.value), { credentials: 'same-origin', headers: ajax })
            .then(function (r) { return r.json(); }).then(function (items) {
                var show = s.getAttribute('data-show');
                if (show) {
                    document.getElementById(show).textContent = items.length ? items[0][s.getAttribute('data-field')] : '';
                    return;
                }
                s.getAttribute('data-fill').split(' ').forEach(function (id) {
                    var t = document.getElementById(id);
                    t.innerHTML = '';
                    if (!t.multiple) t.add(new Option('', ''));
                    items.forEach(function (i) { t.add(new Option(i.Text, i.Value)); });
                });
            });
    });
})();
