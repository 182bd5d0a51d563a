-- Test ads: resi-1..4 match one residential search, resi-5..9 each differ from it in one field or in price
DELETE FROM ads WHERE description REGEXP '^(resi|com|lux)-[0-9]$';
REPLACE INTO ads VALUES
  (101, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Apartment', '2 BHK', 3000000, 'resi-1'),
  (102, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Apartment', '2 BHK', 3500000, 'resi-2'),
  (103, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Apartment', '2 BHK', 4000000, 'resi-3'),
  (104, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Apartment', '2 BHK', 4500000, 'resi-4'),
  (105, 'Residential', 'Sale', 'Maharashtra', 'Pune', 'Apartment', '2 BHK', 3000000, 'resi-5'),
  (106, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Apartment', '3 BHK', 3000000, 'resi-6'),
  (107, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Independent House', '2 BHK', 3000000, 'resi-7'),
  (108, 'Residential', 'Sale', 'Maharashtra', 'Mumbai', 'Apartment', '2 BHK', 9000000, 'resi-8'),
  (109, 'Residential', 'Rent', 'Maharashtra', 'Mumbai', 'Apartment', '2 BHK', 3000000, 'resi-9'),
  (201, 'Commercial', 'Sale', 'Karnataka', 'Bengaluru', 'Office', '', 5000000, 'com-1'),
  (202, 'Commercial', 'Sale', 'Karnataka', 'Bengaluru', 'Shop', '', 5000000, 'com-2'),
  (301, 'Luxurious', 'Sale', 'Gujarat', 'Ahmedabad', 'Villa', '3 BHK', 20000000, 'lux-1'),
  (40000, 'Luxurious', 'Sale', 'Gujarat', 'Ahmedabad', 'Penthouse', '3 BHK', 20000000, 'lux-2');
