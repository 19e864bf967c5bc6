// SPM.Web page scripts. A form or a link with data-target="id" loads its answer into that element (search results,
// dialogs, refreshed lists) instead of leaving the page. A select with data-options="url" fills the select named by
// data-fill with the JSON list (Text/Value) that url + its value returns; with data-show="id" and data-field="NAME"
// it shows that field of the first JSON row in that element. data-options may list several urls: one per data-fill
// id, then one for data-show (the last url serves the rest). After a form's answer is loaded, each of its
// selects with data-source="url" is filled again from that url's JSON list.
(function () {
    var ajax = { 'X-Requested-With': 'XMLHttpRequest' };
    function fill(select, items) {
        select.innerHTML = '';
        if (!select.multiple) select.add(new Option('', ''));
        items.forEach(function (item) { select.add(new Option(item.Text, item.Value)); });
    }
    function json(url) {
        return fetch(url, { credentials: 'same-origin', headers: ajax }).then(function (r) { return r.json(); });
    }
    function load(url, init, target) {
        init.credentials = 'same-origin';
        init.headers = ajax;
        return fetch(url, init).then(function (r) { return r.text(); }).then(function (html) {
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
            load(url, { method: 'POST', body: data }, target).then(function () {
                [].forEach.call(form.querySelectorAll('select[data-source]'), function (select) {
                    json(select.getAttribute('data-source')).then(function (items) { fill(select, items); });
                });
            });
        }
    });
    document.addEventListener('click', function (e) {
        var a = e.target.closest && e.target.closest('a[data-target]');
        if (!a) return;
        e.preventDefault();
        load(a.getAttribute('href'), { method: 'GET' }, a.getAttribute('data-target'));
    });
    document.addEventListener('change', function (e) {
        var s = e.target, urls = s.getAttribute && s.getAttribute('data-options');
        if (!urls) return;
        urls = urls.split(' ');
        var show = s.getAttribute('data-show'), ids = (s.getAttribute('data-fill') || '').split(' ').filter(String);
        if (show) ids.push(show);
        ids.forEach(function (id, i) {
            json(urls[Math.min(i, urls.length - 1)] + encodeURIComponent(s.value)).then(function (items) {
                if (id !== show) return fill(document.getElementById(id), items);
                document.getElementById(show).textContent = items.length ? items[0][s.getAttribute('data-field')] : '';
            });
        });
    });
})();
