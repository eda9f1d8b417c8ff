// Fills a table with the rows that a page's code writes as "{ A0: '...', A1: '...' }," (its StrHtml):
// one table row for each, one cell for each field in order. onRow, when given, is called with the row
// that is clicked.
function fillGrid(tableId, rows, onRow) {
    var table = document.getElementById(tableId);
    rows.forEach(function (row) {
        var tr = table.insertRow(-1);
        Object.keys(row).forEach(function (key) { tr.insertCell(-1).textContent = row[key]; });
        if (onRow) tr.onclick = function () { onRow(row); };
    });
}
